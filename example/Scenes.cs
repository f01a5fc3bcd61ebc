/*
 * Builds each scene of the game in code and registers it with Engine under a name, so that
 * Engine.Load runs the builder when that scene is loaded. A builder creates objects through Make,
 * adds the game's components and fills the fields they read, using plain transforms as anchors,
 * named placeholder sprites and clips, and templates that Engine.Prefab takes out of the scene for
 * later copying. UI buttons get no collider: UIButton records each one with its handler in the
 * shared buttons map, which the First and Game builders clear first so it holds only the loaded
 * scene's buttons. Engine wakes objects only after a builder returns, in creation order, so the
 * order of Make calls here is the order Awake runs in.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's four scenes, built in code as the host: only the objects, components and field
/// values that the scripts find or read. Sprites and clips are blank placeholders.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The UI buttons of the loaded scene and the handler each is wired to.
	/// </summary>
	public static readonly Dictionary<GameObject, Action> buttons = new Dictionary<GameObject, Action>();

	/// <summary>
	/// X of each of the four lanes, in lane order; a lane's spawn, end and after-end anchors and
	/// its button all share that x, so lane 1 runs down x -1.5 from y 4 to y -6.
	/// </summary>
	private static readonly float[] LANES = {-1.5f, -0.5f, 0.5f, 1.5f};

	/// <summary>
	/// AddScene stores by name, so registering a name again would replace its builder.
	/// </summary>
	public static void Register()
	{
		// The scene the host loads when no name is given holds just one object with a LoadFirst
		// behaviour.
		Engine.AddScene("Load", () => new GameObject("Loader").AddComponent<LoadFirst>());
		Engine.AddScene("First", First);
		Engine.AddScene("Game", Game);
		Engine.AddScene("SongEditor", () =>
		{
			SongEditor editor = new GameObject("Song Editor").AddComponent<SongEditor>();
			// The track texts start empty and sit at the Game scene's four lane x positions.
			editor.track1 = Text(Make("Track 1", -1.5f, 0), string.Empty);
			editor.track2 = Text(Make("Track 2", -0.5f, 0), string.Empty);
			editor.track3 = Text(Make("Track 3", 0.5f, 0), string.Empty);
			editor.track4 = Text(Make("Track 4", 1.5f, 0), string.Empty);
		});
	}

	private static void First()
	{
		// Drops the previous scene's buttons, whose handlers are bound to behaviours on objects
		// that Engine.Load has already marked destroyed before calling this builder.
		buttons.Clear();
		GameObject camera = Camera("Main Camera");
		Scroll scroll = camera.AddComponent<Scroll>();
		// These two margin transforms at y 5 and y -9 are also handed to PopulateSongs below, so
		// both components read the same objects.
		scroll.topRef = Make("Top Margin", 0, 5).transform;
		scroll.botRef = Make("Bottom Margin", 0, -9).transform;

		GameObject logo = Make("Logo", 0, 2);
		Sprite(logo, "logo");
		// The logo and splash buttons start shown with hide anchors at x -10; the top row and song
		// list start hidden with hide anchors at x 10.
		Slide(logo, false, 0, 2, -10, 2);
		GameObject splash = Make("Splash Buttons", 0, -2);
		Slide(splash, false, 0, -2, -10, -2);
		FirstButtons firstButtons = splash.AddComponent<FirstButtons>();
		// Handlers are delegates bound to this scene's FirstButtons instance; Play sits at local
		// (0, 0) under Splash Buttons, so at world (0, -2).
		UIButton(Make("Play", 0, 0, splash), firstButtons.StartPlaying);
		UIButton(Make("Share", 0, -1.5f, splash), firstButtons.ShareGame);

		GameObject ghiulManagerObject = Make("Ghiul Manager", 0, 0);
		GhiulManager ghiulManager = ghiulManagerObject.AddComponent<GhiulManager>();
		GameObject topRow = Make("Top Row", 0, 4.5f);
		Slide(topRow, true, 0, 4.5f, 10, 4.5f);
		SelectButtons selectButtons = topRow.AddComponent<SelectButtons>();
		UIButton(Make("Back", -2.5f, 0, topRow), selectButtons.SplashMenu);
		Text(Make("Ghiul Count", 1, 0, topRow), string.Empty).gameObject.AddComponent<UIGhiulUpdate>();
		UIButton(Make("Video", 2.5f, 0, topRow), ghiulManager.ShowVideo);

		GameObject songs = Make("Songs", 0, 0);
		Slide(songs, true, 0, 0, 10, 0);
		PopulateSongs populate = songs.AddComponent<PopulateSongs>();
		populate.button = SongButtonPrefab();
		populate.anchorRef = Make("Song Anchor", 0, 2).transform;
		populate.diffRef = Make("Song Spacing", 0, -1).transform;
		populate.topMarginRef = scroll.topRef;
		populate.bottomMarginRef = scroll.botRef;

		Make("First Menu", 0, 0).AddComponent<FirstMenu>();
		Make("Ads", 0, 0).AddComponent<Ads>();
	}

	private static GameObject SongButtonPrefab()
	{
		GameObject prefab = Make("Song Button", 0, 0);
		// The 6 by 2.5 collider lets copies of this template be hit by Engine's pointer test,
		// which sends OnMouseDown and OnMouseUp; song buttons never enter the buttons map.
		Box(prefab, 6, 2.5f);
		SongButton button = prefab.AddComponent<SongButton>();
		button.lockedBG = new Sprite("locked background");
		button.unlockedBG = new Sprite("unlocked background");
		button.BGSprRen = Sprite(Make("Background", 0, 0, prefab, 1), "locked background");
		button.authorText = TextMesh(Make("Author", -1, 0.6f, prefab));
		button.nameText = TextMesh(Make("Name", -1, 0, prefab));
		button.priceText = TextMesh(Make("Price", 2, 0, prefab));
		button.lockObj = Make("Lock", 2, -0.6f, prefab);
		Sprite(button.lockObj, "lock");
		GameObject stars = Make("Stars", -1, -0.7f, prefab);
		button.stars = stars.AddComponent<Stars>();
		button.stars.emptyStar = new Sprite("empty star");
		button.stars.fullStar = new Sprite("full star");
		button.stars.renderers = new SpriteRenderer[3];
		for (int i = 0; i < 3; i++)
		{
			// Stars sit 0.5 apart at local x 0, 0.5 and 1 under Stars, which is at (-1, -0.7) in
			// the button, giving button-relative x of -1, -0.5 and 0.
			button.stars.renderers[i] = Sprite(Make("Star " + (i + 1), i * 0.5f, 0, stars), "empty star");
		}
		// Called only after every child exists, because Engine.Prefab removes the root and,
		// recursively, just the children it has at that moment.
		Engine.Prefab(prefab);
		return prefab;
	}

	private static void Game()
	{
		buttons.Clear();
		Camera("Main Camera");
		Menu menu = Make("Menu", 0, 0).AddComponent<Menu>();
		// At z 5 the background is farther from the camera than any other object built in this
		// scene.
		GameObject background = Make("Background", 0, 0, null, 5);
		Sprite(background, "background");
		Make("Start Size Reference", 0, 0).transform.localScale = new Vector3(0.3f, 0.3f, 1);
		Make("Constants", 0, 0).AddComponent<Constants>();

		GameObject hitStatsObject = Make("Hit Stats", 0, 1.5f);
		HitStats hitStats = hitStatsObject.AddComponent<HitStats>();
		GameObject precisionObject = Make("Hit Precision", 0, 0, hitStatsObject);
		hitStats.precision = Sprite(precisionObject, null);
		HitPrecision precision = precisionObject.AddComponent<HitPrecision>();
		precision.perfect = Sprites("perfect", 4);
		precision.close = Sprites("close", 4);
		precision.far = Sprites("far", 4);
		hitStats.counter = TextMesh(Make("Combo", 0, -0.6f, hitStatsObject));
		hitStats.counter.gameObject.AddComponent<HitCounter>();
		TextMesh(Make("Score", 0, 4.5f)).gameObject.AddComponent<Score>();

		Spawner spawner = Make("Spawner", 0, 0).AddComponent<Spawner>();
		spawner.container = Make("Notes", 0, 0).transform;
		// The note template gets its box, tag and Note after Prefab has taken it out of the scene;
		// these components still travel with every copy.
		spawner.note = Prefab("Note", "note");
		Box(spawner.note, 0.5f, 0.5f);
		spawner.note.tag = "Note";
		Note notePrefab = spawner.note.AddComponent<Note>();
		notePrefab.skipBlip = Blip("Skip Blip", "skip blip");
		spawner.noteSprites = Sprites("note", 4);
		spawner.spawnPositions = new Transform[4];
		spawner.endPositions = new Transform[4];
		spawner.afterEndPositions = new Transform[4];
		spawner.buttons = new Transform[4];
		Button[] laneButtons = new Button[4];
		for (int i = 0; i < 4; i++)
		{
			// For lane 1 this gives spawn (-1.5, 4, 1), end (-1.5, -3, 1) and after-end (-1.5, -6,
			// 1); the lane button sits at the end anchor's x and y with z 0.
			spawner.spawnPositions[i] = Make("Spawn Pos " + (i + 1), LANES[i], 4, null, 1).transform;
			spawner.endPositions[i] = Make("End Pos " + (i + 1), LANES[i], -3, null, 1).transform;
			spawner.afterEndPositions[i] = Make("After End Pos " + (i + 1), LANES[i], -6, null, 1).transform;
			StickToLine stick = spawner.spawnPositions[i].gameObject.AddComponent<StickToLine>();
			stick.A = spawner.endPositions[i];
			stick.B = spawner.afterEndPositions[i];

			GameObject buttonObject = Make("Button " + (i + 1), LANES[i], -3);
			Sprite(buttonObject, "button up");
			Box(buttonObject, 1, 1);
			laneButtons[i] = buttonObject.AddComponent<Button>();
			laneButtons[i].pressed = new Sprite("button down");
			laneButtons[i].unpressed = new Sprite("button up");
			// Each lane gets its own Miss Blip template, so four templates share that name.
			laneButtons[i].missBlip = Blip("Miss Blip", "miss blip");
			Make("Particles", 0, 0, buttonObject).AddComponent<ParticleSystem>();
			spawner.buttons[i] = buttonObject.transform;
		}
		spawner.percentageTexts = new Text[] {Text(Make("Percentage", 2, 4.5f), "0%")};
		// The box spans y -5.1 to -4.1, between the buttons at y -3 and the after-end anchors at y
		// -6, so notes moving down the lanes cross it.
		Box(Make("Destroy Notes", 0, -4.6f), 8, 1).gameObject.AddComponent<DestroyNotes>();

		Countdown countdown = Make("Countdown", 0, 0, null, -4).AddComponent<Countdown>();
		countdown.numbers = Sprites("count", 4);
		countdown.numberPrefab = Blip("Number", "count");

		GameObject violin = Make("Violin", 0, 1);
		Sprite(violin, "violin");
		ViolinTransition violinTransition = violin.AddComponent<ViolinTransition>();
		violinTransition.attached = Make("Violin Bow", 0.5f, 1).transform;
		Sprite(violinTransition.attached.gameObject, "bow");

		GameObject performanceObject = Make("Performance", -2.8f, 0);
		Performance performance = performanceObject.AddComponent<Performance>();
		performance.greenGlow = Sprite(Make("Green Glow", 0, 0, performanceObject), "green glow");
		performance.yellowGlow = Sprite(Make("Yellow Glow", 0, 0, performanceObject), "yellow glow");
		performance.redGlow = Sprite(Make("Red Glow", 0, 0, performanceObject), "red glow");
		performance.cursor = Make("Cursor", 0, 0, performanceObject).transform;
		GameMusic music = Make("Game Music", 0, 0).AddComponent<GameMusic>();
		music.gameObject.AddComponent<AudioSource>();
		// One 45 s placeholder clip per entry of Songs.songs, in the same order; the latest note
		// time in Songs is 36.1 s, inside that length.
		music.songFiles = new AudioClip[Songs.nrOfSongs];
		for (int i = 0; i < Songs.nrOfSongs; i++)
		{
			music.songFiles[i] = new AudioClip("song " + (i + 1), 45);
		}

		OtherSounds otherSounds = Make("Other Sounds", 0, 0).AddComponent<OtherSounds>();
		otherSounds.gameObject.AddComponent<AudioSource>();
		otherSounds.dedicatiiClip = new AudioClip("dedicatii", 2.33f);
		otherSounds.faraNumarClip = new AudioClip("fara numar", 1);
		otherSounds.bravoClip = new AudioClip("bravo", 1);

		GameObject bonusBar = Make("Bonus Bar", 2.8f, 0);
		bonusBar.AddComponent<Bonus>();
		Sprite(Make("Bonus Bar Fill", 0, 0, bonusBar), "bonus fill");
		GameObject enterBonus = Make("Enter Bonus Button", 0, -1.5f, bonusBar);
		enterBonus.AddComponent<Image>().sprite = new Sprite("enter bonus");
		enterBonus.AddComponent<bonusAnimation>();
		// This object already has an Image with its own sprite, so UIButton adds none.
		UIButton(enterBonus, bonusBar.GetComponent<Bonus>().EnterBonus);
		Make("Bonus Glow", 0, 0, enterBonus).AddComponent<Image>().gameObject.AddComponent<FadeInOut>();

		GameObject panel = Make("Bonus Panel", 0, 0);
		panel.tag = "Transitionable";
		Slide(panel, true, 0, 0, 0, -20);
		Make("Time Bar", -2.5f, 0, panel).AddComponent<TimeBar>();
		Make("Time Bar Fill", -2.5f, 0, panel).AddComponent<RectTransform>().sizeDelta = new Vector2(20, 0);
		Make("Ghiul Bar", 2.5f, 0, panel).AddComponent<GhiulBar>();
		Make("Ghiul Bar Fill", 2.5f, 0, panel).AddComponent<RectTransform>().sizeDelta = new Vector2(20, 0);
		TextMesh(Make("Spent Text", 0, 2, panel)).gameObject.AddComponent<Spent>();
		Make("Folded Spawn Pos", 0, -3.5f, panel);
		GameObject stackObject = Make("Stack", 0, -3.5f, panel, -5);
		Sprite(stackObject, "stack 1");
		Box(stackObject, 2, 1.5f);
		Stack stack = stackObject.AddComponent<Stack>();
		stack.stacked = Sprites("stack", 7);
		stack.folded = Sprites("folded", 7);
		stack.foldedPrefab = Prefab("Folded Bill", "folded");
		stack.foldedPrefab.tag = "Folded Money";
		Box(stack.foldedPrefab, 1.5f, 1);
		stack.foldedPrefab.AddComponent<CurrentFolded>();
		Make("Bills Container", 0, 0);
		Box(Make("Barrier", 0, 0), 6, 0.5f).gameObject.AddComponent<Barrier>();
		// Destroy All spans y 6 to 7, wholly above the camera's view, which ends at y 5.
		Box(Make("Destroy All", 0, 6.5f), 10, 1).gameObject.AddComponent<DestroyAll>();

		ResolutionAdapter adapter = Make("Resolution Adapter", 0, 0).AddComponent<ResolutionAdapter>();
		adapter.toModify = new Transform[] {background.transform};
		adapter.toScaleX = new Transform[] {violinTransition.attached};
		adapter.toRotate = new RectTransform[0];
		DevOps devOps = Make("Dev Ops", 0, 0).AddComponent<DevOps>();
		devOps.button1 = laneButtons[0];
		devOps.button2 = laneButtons[1];
		devOps.button3 = laneButtons[2];
		devOps.button4 = laneButtons[3];
		devOps.spawner = spawner;
		devOps.menu = menu;

		Make("Dark Overlay", 0, 0, null, -6).AddComponent<Image>();
		UIButton(Make("Pause Button", -2.5f, 4.5f), menu.Pause);
		GameObject pauseMenu = Make("Pause Menu", 0, 0, null, -7);
		UIButton(Make("Resume", 0, 1, pauseMenu), menu.Resume);
		// Three buttons share the name Select Song; the host picks an active one by name, and all
		// three call menu.SelectSong, so which one it takes does not change the effect.
		UIButton(Make("Select Song", 0, -1, pauseMenu), menu.SelectSong);
		GameObject winMenu = Make("Win Menu", 0, 0, null, -7);
		Text(Make("Win Score", 0, 2, winMenu), "0");
		GameObject winStars = Make("Win Stars", 0, 0.5f, winMenu);
		StarsCanvas starsCanvas = winStars.AddComponent<StarsCanvas>();
		starsCanvas.emptyStar = new Sprite("empty star");
		starsCanvas.fullStar = new Sprite("full star");
		starsCanvas.stars = new Image[3];
		for (int i = 0; i < 3; i++)
		{
			starsCanvas.stars[i] = Make("Win Star " + (i + 1), i - 1, 0, winStars).AddComponent<Image>();
		}
		Make("Shine", 0, 0, winStars, 1).AddComponent<Image>().gameObject.AddComponent<PopupShine>();
		UIButton(Make("Select Song", 0, -1, winMenu), menu.SelectSong);
		GameObject loseMenu = Make("Lose Menu", 0, 0, null, -7);
		Text(Make("Lose Text", 0, 1, loseMenu), "You lost");
		UIButton(Make("Select Song", 0, -1, loseMenu), menu.SelectSong);

		Make("Ads", 0, 0).AddComponent<Ads>();
		Make("Ghiul Manager", 0, 0).AddComponent<GhiulManager>();
	}

	/// <summary>
	/// Position is set after parenting, so it is local: Share at (0, -1.5) under Splash Buttons at
	/// (0, -2) lands at world (0, -3.5); with no parent it is the world position.
	/// </summary>
	private static GameObject Make(string name, float x, float y, GameObject parent = null, float z = 0)
	{
		GameObject made = new GameObject(name);
		if (parent != null)
		{
			made.transform.parent = parent.transform;
		}
		made.transform.localPosition = new Vector3(x, y, z);
		return made;
	}

	private static GameObject Camera(string name)
	{
		// Z -10 puts the camera in front of every object built here, and the tag is how
		// Camera.main finds it.
		GameObject camera = Make(name, 0, 0, null, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		return camera;
	}

	/// <summary>
	/// Slides between two anchors made beside it; the object is built at its shown place.
	/// </summary>
	private static void Slide(GameObject moving, bool initiallyHidden, float showX, float showY, float hideX, float hideY)
	{
		MovingTransition transition = moving.AddComponent<MovingTransition>();
		transition.initiallyHidden = initiallyHidden;
		// The anchors are top-level objects, not children, so they stay put while the object
		// slides; each is named after the object, as in Logo Show Pos.
		transition.showPos = Make(moving.name + " Show Pos", showX, showY).transform;
		transition.hidePos = Make(moving.name + " Hide Pos", hideX, hideY).transform;
	}

	private static void UIButton(GameObject button, Action onClick)
	{
		// An existing Image is kept; otherwise the placeholder sprite takes the lowercase object
		// name, as in play for Play.
		if (button.GetComponent<Image>() == null)
		{
			button.AddComponent<Image>().sprite = new Sprite(button.name.ToLower());
		}
		// Keyed by object, so registering the same object again replaces its handler.
		buttons[button] = onClick;
	}

	/// <summary>
	/// A prefab with a sprite.
	/// </summary>
	private static GameObject Prefab(string name, string sprite)
	{
		GameObject prefab = Make(name, 0, 0);
		Sprite(prefab, sprite);
		Engine.Prefab(prefab);
		return prefab;
	}

	/// <summary>
	/// A prefab with a sprite that moves up, grows and is gone after a moment.
	/// </summary>
	private static GameObject Blip(string name, string sprite)
	{
		GameObject prefab = Prefab(name, sprite);
		prefab.AddComponent<MoveAndGrow>();
		return prefab;
	}

	private static SpriteRenderer Sprite(GameObject o, string sprite)
	{
		SpriteRenderer renderer = o.AddComponent<SpriteRenderer>();
		renderer.sprite = sprite == null ? null : new Sprite(sprite);
		return renderer;
	}

	private static Sprite[] Sprites(string name, int count)
	{
		Sprite[] sprites = new Sprite[count];
		for (int i = 0; i < count; i++)
		{
			// Numbered from 1: Sprites("count", 4) gives count 1 to count 4.
			sprites[i] = new Sprite(name + " " + (i + 1));
		}
		return sprites;
	}

	private static TextMesh TextMesh(GameObject o)
	{
		return o.AddComponent<TextMesh>();
	}

	private static Text Text(GameObject o, string text)
	{
		Text made = o.AddComponent<Text>();
		made.text = text;
		return made;
	}

	private static BoxCollider2D Box(GameObject o, float width, float height)
	{
		BoxCollider2D box = o.AddComponent<BoxCollider2D>();
		// Sizes are world units, because the BoxCollider2D stub ignores the object's scale and
		// rotation.
		box.size = new Vector2(width, height);
		return box;
	}
}
