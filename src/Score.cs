/*
 * Holds the static score and writes it to both a TextMesh and the UI Text named "Win Score". Both
 * are looked up in Awake, which must run before amount is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour {

	private static TextMesh text;
	private static Text winMenuScore;

	private static int _amount;
	public static int amount {
		get { return _amount; }
		set { 
			_amount = value; 
			string v = value.ToString ();
			winMenuScore.text = v;
			text.text = v;
		}
	}

	void Awake ()
	{
		text = GetComponent<TextMesh> ();
		winMenuScore = GameObject.Find ("Win Score").GetComponent<Text> ();
	}

	void Start () {
		amount = 0;
	}
}
