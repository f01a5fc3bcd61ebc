using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the host's part: loads the first scene, then reads one command a line from standard input
/// (wait S, click NAME, touch X Y, move X Y, release, key K, screen W H, edit NAME X Y, show) and runs it.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		Engine.Load(args.Length > 0 ? args[0] : "Load");
		Engine.RunFor(0.1f);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Run(line);
		}
	}

	public static void Run(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string rest = string.Join(" ", words.Skip(1));
		float[] numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray();
		KeyCode key;
		if (words.Length == 0)
		{
			return;
		}
		else if (words[0] == "wait" && numbers.Length == 1 && numbers[0] >= 0)
		{
			Engine.RunFor(numbers[0]);
		}
		else if (words[0] == "click" && rest.Length > 0)
		{
			GameObject button = Scenes.buttons.Keys.FirstOrDefault(b => b.name == rest && b.activeInHierarchy);
			if (button == null)
			{
				Console.WriteLine(rest + " is not on screen");
				return;
			}
			Engine.RunNextFrame(Scenes.buttons[button]);
			Engine.RunFrame();
		}
		else if ((words[0] == "touch" || words[0] == "move") && numbers.Length == 2 && !numbers.Contains(float.NaN))
		{
			Camera camera = Camera.main;
			Vector3 centre = camera.transform.position;
			float halfWidth = camera.orthographicSize * Screen.width / Screen.height;
			Vector2 screen = new Vector2((numbers[0] - centre.x + halfWidth) / (2 * halfWidth) * Screen.width,
				(numbers[1] - centre.y + camera.orthographicSize) / (2 * camera.orthographicSize) * Screen.height);
			if (words[0] == "touch" && (screen.x < 0 || screen.x > Screen.width || screen.y < 0 || screen.y > Screen.height))
			{
				Console.WriteLine(rest + " is off screen");
				return;
			}
			Engine.SetPointer(screen, words[0] == "touch" || Input.GetMouseButton(0));
			Engine.RunFrame();
		}
		else if (words[0] == "release" && words.Length == 1)
		{
			Engine.SetPointer(Input.mousePosition, false);
			Engine.RunFrame();
		}
		else if (words[0] == "key" && words.Length == 2 && Enum.TryParse(words[1], out key))
		{
			Engine.SetKey(key, true);
			Engine.RunFrame();
			Engine.SetKey(key, false);
			Engine.RunFrame();
		}
		else if (words[0] == "screen" && words.Length == 3 && int.TryParse(words[1], out int width) && int.TryParse(words[2], out int height) && width > 0 && height > 0)
		{
			Screen.width = width;
			Screen.height = height;
		}
		else if (words[0] == "edit" && words.Length >= 4 && !float.IsNaN(numbers[^2]) && !float.IsNaN(numbers[^1]))
		{
			Edit(string.Join(" ", words.Skip(1).SkipLast(2)), numbers[^2], numbers[^1]);
		}
		else if (line.Trim() == "show")
		{
			Show();
		}
		else
		{
			Console.WriteLine("cannot read \"" + line.Trim() + "\": try wait S, click NAME, touch X Y, move X Y, release, key K, screen W H, edit NAME X Y or show");
		}
	}

	/// <summary>
	/// As the editor does when its user drags an object with the game stopped: places it, keeping its z,
	/// and runs one edit-mode frame.
	/// </summary>
	private static void Edit(string name, float x, float y)
	{
		GameObject edited = GameObject.Find(name);
		if (edited == null)
		{
			Console.WriteLine(name + " is not on screen");
			return;
		}
		edited.transform.position = new Vector3(x, y, edited.transform.position.z);
		Engine.editMode = true;
		Engine.RunFrame();
		Engine.editMode = false;
		Console.WriteLine(edited.name + " " + (Vector2) edited.transform.position);
	}

	/// <summary>
	/// The scene's name, then each active object with a text, a sprite or a collider.
	/// </summary>
	private static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName + ":");
		foreach (GameObject o in Engine.sceneObjects.Where(o => o.activeInHierarchy))
		{
			TextMesh mesh = o.GetComponent<TextMesh>();
			Text text = o.GetComponent<Text>();
			SpriteRenderer renderer = o.GetComponent<SpriteRenderer>();
			Image image = o.GetComponent<Image>();
			Sprite sprite = renderer != null ? renderer.sprite : image != null ? image.sprite : null;
			if (mesh == null && text == null && sprite == null && o.GetComponent<Collider2D>() == null)
			{
				continue;
			}
			string shown = (mesh != null ? " \"" + mesh.text + "\"" : text != null ? " \"" + text.text + "\"" : string.Empty).Replace("\n", "\\n");
			Console.WriteLine("  " + o.name + " " + (Vector2) o.transform.position + shown + (sprite != null ? " [" + sprite.name + "]" : string.Empty));
		}
	}
}
