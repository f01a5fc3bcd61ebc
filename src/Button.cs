/*
 * Handles one lane button: a press during play scores every note within a 0.5 radius, or counts a
 * miss if none is there. Points depend on the distance to the note's centre: under 0.25 gives 100
 * and precision 1, under 0.5 gives 75 and precision 2, anything else 50 and precision 3. Each hit
 * also feeds the combo counter and the performance and bonus meters. A miss resets the combo,
 * lowers performance and spawns a miss marker above the button.
 */
using UnityEngine;

public class Button : MonoBehaviour
{
	private static readonly float RADIUS = 0.5f;

	public Sprite pressed;
	public Sprite unpressed;

	private ParticleSystem hitParticle;
	private SpriteRenderer sprRen;

	public GameObject missBlip;

	public HitPrecision hitPrecisionSpawner;

	private void Awake()
	{
		hitParticle = GetComponentInChildren<ParticleSystem>();
		sprRen = GetComponentInChildren<SpriteRenderer>();

		hitPrecisionSpawner = GameObject.Find("Hit Precision").GetComponent<HitPrecision>();
	}

	private void OnMouseDown()
	{
		Press();
	}

	private void OnMouseUp()
	{
		Unpress();
	}

	public void Unpress()
	{
		sprRen.sprite = unpressed;
	}

	public void Press()
	{
		if(Menu.state != Menu.States.playing)
		{
			return;
		}

		sprRen.sprite = pressed;

		Collider2D[] hit = Physics2D.OverlapCircleAll(transform.position, RADIUS);
		bool hitNote = false;
		// Every overlapping note is hit, so two notes in range at once both score from one press.
		foreach(Collider2D col in hit)
		{
			if(col.tag == "Note")
			{
				Hit(col.gameObject);
				hitNote = true;
			}
		}

		if(!hitNote)
		{
			Miss();
		}
	}

	private void Hit(GameObject note)
	{
		VibrationManager.Vibrate(50);
		Spawner.notesHit++;

		hitParticle.Emit(25);

		float distance = Vector2.Distance(transform.position, note.transform.position);
		int scoreValue;
		int color = note.GetComponent<Note>().color;
		int precision = 0;
		if(distance < RADIUS / 2f)
		{
			scoreValue = 100;
			precision = 1;
		}
		else if (distance < RADIUS)
		{
			scoreValue = 75;
			precision = 2;
		}
		else
		{
			scoreValue = 50;
			precision = 3;
		}

		hitPrecisionSpawner.ShowPopup(precision, color);

		Score.amount += scoreValue;
		HitCounter.amount++;
		Performance.Increase();
		Bonus.Increase();
		note.GetComponent<Note>().Dissapear(false);
	}

	private void Miss()
	{
		HitCounter.amount = 0;
		Performance.Decrease();

		GameObject miss = Instantiate(missBlip, new Vector3(transform.position.x, transform.position.y + 0.25f, -3f), Quaternion.identity) as GameObject;
		miss.transform.parent = transform;
	}
}
