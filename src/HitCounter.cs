/*
 * Shows a static hit count in the attached TextMesh. The setter writes the text immediately, so it
 * needs Awake to have assigned text first.
 */
using UnityEngine;

public class HitCounter : MonoBehaviour {

	private static TextMesh text;

	private static int _amount;
	public static int amount {
		get { return _amount; }
		set { 
			_amount = value; 
			text.text = _amount.ToString ();
		}
	}

	void Awake ()
	{
		text = GetComponent<TextMesh> ();
	}

	void Start () {
		amount = 0;
	}
}
