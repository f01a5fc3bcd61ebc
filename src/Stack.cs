/*
 * Holds the current bill denomination and spawns folded bills. Pressing the stack records the
 * pointer height as the drag anchor and creates a folded bill at the spawn point, inside a shared
 * container, with the sprite for the current index. NextBill steps the index and the stack sprite
 * up and stops at the last sprite. Reset returns to index 0, and ClearMoney destroys every spawned
 * bill.
 */
using UnityEngine;
using System.Collections;

public class Stack : MonoBehaviour
{
	public static int currentMoneyIndex;
	public Sprite[] stacked;
	public Sprite[] folded;
	public GameObject foldedPrefab;

	private Transform container;

	public static Vector3 foldedSpawnPos;
	public static float mouseAnchorY;

	private SpriteRenderer sprRen;

	private OtherSounds otherSounds;

	private void Awake()
	{
		container = GameObject.Find("Bills Container").transform;
		foldedSpawnPos = GameObject.Find("Folded Spawn Pos").transform.position;
		otherSounds = GameObject.Find("Other Sounds").GetComponent<OtherSounds>();
		sprRen = GetComponent<SpriteRenderer>();
	}

	private void Start()
	{
		Reset();
	}

	private void OnMouseDown()
	{
		// Set before spawning, since the new bill's FollowMouse measures its drag from this
		// height.
		mouseAnchorY = Camera.main.ScreenToWorldPoint(Input.mousePosition).y;
		SpawnMoney();
	}

	private void SpawnMoney()
	{
		otherSounds.PlayClip(otherSounds.faraNumarClip, true);
		GameObject newFolded = Instantiate(foldedPrefab, foldedSpawnPos, Quaternion.identity) as GameObject;
		newFolded.transform.parent = container;
		newFolded.GetComponent<SpriteRenderer>().sprite = folded[currentMoneyIndex];
	}

	public void NextBill()
	{
		if(currentMoneyIndex >= stacked.Length - 1)
		{
			return;
		}

		currentMoneyIndex++;
		sprRen.sprite = stacked[currentMoneyIndex];
	}

	public void Reset()
	{
		currentMoneyIndex = 0;
		sprRen.sprite = stacked[currentMoneyIndex];
	}

	public void ClearMoney()
	{
		foreach(Transform child in container.transform)
		{
			Destroy(child.gameObject);
		}
	}
}
