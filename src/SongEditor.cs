/*
 * Records a chart by hand. After a lead-in equal to the note duration, keys 1–4 append the current
 * time to one of four track texts. Escape logs C# source for a SongNotes entry, with each time
 * shifted back by that lead-in.
 */
using UnityEngine;
using UnityEngine.UI;

public class SongEditor : MonoBehaviour
{
	public Text track1;
	public Text track2;
	public Text track3;
	public Text track4;

	private readonly float START_BLANK = Note.DURATION;

	private void Start()
	{
		track4.text = track3.text = track2.text = track1.text = string.Empty;
	}

	private void Update()
	{
		if(Time.time >= START_BLANK)
		{
			if(Input.GetKeyDown(KeyCode.Alpha1))
			{
				track1.text += ConvertedTime();
			}

			if(Input.GetKeyDown(KeyCode.Alpha2))
			{
				track2.text += ConvertedTime();
			}

			if(Input.GetKeyDown(KeyCode.Alpha3))
			{
				track3.text += ConvertedTime();
			}

			if(Input.GetKeyDown(KeyCode.Alpha4))
			{
				track4.text += ConvertedTime();
			}

			if(Input.GetKeyDown(KeyCode.Escape))
			{
				string t1 = ConvertNotes(track1.text);
				string t2 = ConvertNotes(track2.text);
				string t3 = ConvertNotes(track3.text);
				string t4 = ConvertNotes(track4.text);

				string toPrint = string.Empty;
				toPrint += ",\nnew SongNotes (\n";
				toPrint += t1 + ",\n";
				toPrint += t2 + ",\n";
				toPrint += t3 + ",\n";
				toPrint += t4 + "\n";
				toPrint += ")";

				Debug.Log(toPrint);
			}
		}
	}

	private string ConvertedTime()
	{
		// Each time ends with a newline, which ConvertNotes splits on.
		return string.Format("{0:0.###}\n", Time.time);
	}

	private string ConvertNotes(string raw)
	{
		string result = string.Empty;
		// The trailing newline leaves an empty last part, so the loop stops at Length - 1:
		// "2.5\n3.1\n" gives three parts and two floats.
		string[] components = raw.Split('\n');

		if(raw.Length == 0)
		{
			result += "new float[0]";
		}
		else
		{
			result += "new float[] {";
			for(int i = 0; i < components.Length - 1; i++)
			{
				result += (float.Parse(components[i]) - START_BLANK) + "f";
				// Index Length - 2 is the last real entry, so it gets no trailing comma.
				if(i != components.Length - 2)
				{
					result += ", ";
				}
			}

			result += "}";
		}

		return result;
	}
}
