// The host's part of Unity for this game, and no more: it builds the three scenes from the real scripts, wired as
// the Inspector would (art is blank placeholder sprites with a size and a pivot), runs 60 frames a second of game
// time, reads typed commands and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Game {
	/// <summary>
	/// Each entry pairs a button object with the script that handles it and the name of the public
	/// method to call. Do's click command looks a button up here by that name, and each scene
	/// builder clears the list first, so only the current scene's buttons are kept.
	/// </summary>
	static List<(GameObject button, MonoBehaviour script, string handler)> buttons = new List<(GameObject, MonoBehaviour, string)>();

	static void Main() {
		// Makes the invariant culture the default, so the numbers that Screen formats are meant to
		// print with a dot as the decimal point whatever the machine's settings.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		Open(0);
		Console.WriteLine(Screen());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Console.WriteLine(Do(line));
	}

	// The build order: 0 splash, 1 mainmenu, 2 play.
	public static void Open(int scene) {
		// The list index is the build order that Application.LoadLevel uses, by number or by name.
		// Resetting quit and timeScale stops an earlier quit or pause from carrying into the new
		// run.
		Engine.scenes = new List<(string, Action)> { ("splash", Splash), ("mainmenu", Menu), ("play", Play) };
		Engine.quit = false;
		Time.timeScale = 1;
		Engine.Load(scene);
	}

	public static string Do(string command) {
		var w = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// The second word is a time in seconds at 60 frames a second: "hold 0.5" gives 30 frames.
		// A missing or unreadable number gives 0 frames.
		int frames = w.Length > 1 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float s) ? (int)Math.Round(s * 60) : 0;
		switch (w.FirstOrDefault()) {
			// The extra released frame lets GetMouseButtonUp see the release, because Input.last
			// still holds the pressed state. A bare "hold" presses for no frames, so the game sees
			// neither a press nor a release.
			case "hold": Input.mouse = true; Frames(frames); Input.mouse = false; Frames(1); break;
			// The pressed frame is seen as GetMouseButtonDown, since last was false; the frame
			// after it is seen as GetMouseButtonUp.
			case "tap": Input.mouse = true; Frames(1); Input.mouse = false; Frames(1); break;
			case "wait": Frames(frames); break;
			// Escape reads as held for exactly one frame, and the flag is cleared without running
			// another frame.
			case "escape": Input.escape = true; Frames(1); Input.escape = false; break;
			case "click" when w.Length > 1:
				// Only buttons whose object is active in the hierarchy match, so yes and no on a
				// hidden exit panel are not found. When nothing matches, the default tuple has a
				// null script, which converts to false.
				var b = buttons.FirstOrDefault(x => x.handler == w[1] && x.button.activeInHierarchy);
				if (!b.script) return "no button " + w[1] + " on screen";
				// The handler is called by name with no arguments. The two frames that follow let
				// a LoadLevel call take effect: the first frame loads the queued scene at its end,
				// and the second runs the new scene's Start.
				b.script.GetType().GetMethod(w[1]).Invoke(b.script, null);
				Frames(2);
				break;
			// An unknown command, or click with no name, prints the usage and runs no frames.
			default: return "commands: hold S, tap, wait S, escape, click M";
		}
		return Screen();
	}

	/// <summary>
	/// Stops early once Application.Quit sets the quit flag partway through.
	/// </summary>
	static void Frames(int n) { for (int i = 0; i < n && !Engine.quit; i++) Engine.Frame(); }

	public static string Screen() {
		// The scene name comes first, then every active Text, Image and MeshRenderer, and then the
		// active objects whose names end in "panel". This shows which panels are visible.
		var shown = new List<string> { "[" + Engine.scenes[Application.loadedLevel].name + "]" };
		shown.AddRange(Object.FindObjectsOfType<Text>().Select(t => t.gameObject.name + "=" + t.text));
		shown.AddRange(Object.FindObjectsOfType<Image>().Select(i => i.gameObject.name + "=" + i.sprite?.name));
		shown.AddRange(Object.FindObjectsOfType<MeshRenderer>().Select(m => $"{m.gameObject.name}={m.material?.name}@{m.material?.offset.x:0.00}"));
		shown.Add("panels=" + string.Join(",", Object.FindObjectsOfType<Transform>().Select(t => t.gameObject.name).Where(n => n.EndsWith("panel"))));
		// The game manager exists only in the play scene. The next pillar's span comes from its
		// sprite bounds: Pillar(4, 1) gives 3.50..4.50.
		var gm = Object.FindObjectOfType<Gamemanager1>();
		if (gm) {
			var hero = Object.FindObjectOfType<NEWPLAYER>();
			var next = gm.nextcube.GetComponent<SpriteRenderer>().bounds;
			shown.Add(hero ? $"hero={hero.transform.position.x:0.00}" : "hero=gone");
			shown.Add($"stick={gm.newstick.transform.localScale.y:0.00} next={next.min.x:0.00}..{next.max.x:0.00}");
		}
		return string.Join(" ", shown);
	}

	/// <summary>
	/// The parent is set before SetActive. An object created inactive keeps itself and its children
	/// out of FindObjectsOfType until it is shown.
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, bool active = true) {
		var g = new GameObject(name);
		g.transform.parent = parent;
		g.SetActive(active);
		return g;
	}
	static T Add<T>(string name, Transform parent = null) where T : Component, new() => Obj(name, parent).AddComponent<T>();
	static Text Label(string name, string text, Transform parent) { var t = Add<Text>(name, parent); t.text = text; return t; }
	static Sprite Art(string name, float w = 1, float h = 1, float px = 0.5f, float py = 0.5f) => new Sprite { name = name, size = new Vector2(w, h), pivot = new Vector2(px, py) };
	/// <summary>
	/// Three sprites named name0, name1 and name2, for scripts that pick one of three.
	/// </summary>
	static Sprite[] Arts(string name) => new[] { Art(name + 0), Art(name + 1), Art(name + 2) };
	static void Button(GameObject button, MonoBehaviour script, string handler) { buttons.Add((button, script, handler)); }

	static void Splash() {
		buttons.Clear();
		Add<Image>("logo").sprite = Art("logo");
		Obj("splash").AddComponent<splashscript>();
	}

	static void Menu() {
		buttons.Clear();
		var canvas = Obj("canvas");
		var bg = canvas.AddComponent<MAINBGRANDOM>();
		bg.bgs = new[] { Add<Image>("background"), Add<Image>("foreground") };
		bg.bgsprites = Arts("bg");
		bg.forgroundsprite = Arts("fg");
		var menu = canvas.AddComponent<mainpanelscritp>();
		menu.mainpanel = Obj("mainpanel");
		// The exit panel starts hidden, so its yes and no buttons cannot be clicked until a script
		// shows the panel.
		menu.exitpanel = Obj("exitpanel", null, false);
		menu.soundobj = Obj("music");
		menu.soundobj.AddComponent<AudioSource>();
		menu.soundon = Art("soundon");
		menu.soundoff = Art("soundoff");
		menu.soundbtn = Add<Image>("sound", menu.mainpanel.transform);
		menu.soundbtn.sprite = menu.soundon;
		Button(menu.soundbtn.gameObject, menu, "soundbutton");
		foreach (var h in new[] { "playbuttonclick", "sharebuttonclick", "quit" }) Button(Obj(h, menu.mainpanel.transform), menu, h);
		foreach (var h in new[] { "yesbuttonclick", "nobuttonclick" }) Button(Obj(h, menu.exitpanel.transform), menu, h);
	}

	// A pillar: its top at y 0, its pivot the top's centre, a "stop" trigger zone over its top and the perfect point.
	static GameObject Pillar(float x, float width) {
		// The 1 by 8 sprite has its pivot at the top centre, so the top edge sits at the pillar's
		// y and the width follows scale x. Pillar(0, 1.5f) spans -0.75..0.75. The children are
		// attached while the pillar is at the origin with scale 1, so setting its position and
		// scale afterwards moves and widens them too.
		var p = Obj("pilar");
		p.tag = "Pilar";
		p.AddComponent<SpriteRenderer>().sprite = Art("pilar", 1, 8, 0.5f, 1);
		p.AddComponent<Collider2D>();
		Obj("perfectpoint", p.transform);
		var stop = Add<SpriteRenderer>("stop", p.transform);
		// With its pivot at the bottom, the stop box runs from the pillar top up 1 unit and takes
		// the pillar's width.
		stop.sprite = Art("stop", 1, 1, 0.5f, 0);
		stop.gameObject.tag = "stop";
		stop.gameObject.AddComponent<Collider2D>().isTrigger = true;
		p.transform.position = new Vector3(x, 0, 0);
		p.transform.localScale = new Vector3(width, 1, 1);
		return p;
	}

	static void Play() {
		buttons.Clear();
		var background = Add<Image>("background");
		var foreground = Obj("foreground");
		foreground.AddComponent<MeshRenderer>();
		var offset = foreground.AddComponent<offsetscript>();
		offset.materialarray = Enumerable.Range(0, 3).Select(i => new Material { name = "fg" + i }).ToArray();
		var bgmove = background.gameObject.AddComponent<backgroundimagemove>();
		bgmove.background = background;
		bgmove.backgroundarray = Arts("bg");
		bgmove.ofscr = offset;

		var cam = Add<Camera>("Main Camera");
		cam.gameObject.tag = "MainCamera";
		cam.orthographicSize = 8;
		cam.aspect = 9 / 16f;
		// With size 8 and aspect 9/16 the view is 9 wide and 16 high. Centred at 2.55, 3, it shows
		// x from -1.95 to 7.05 and y from -5 to 11. The camera's target x is the same, so it
		// starts still.
		cam.transform.position = new Vector3(2.55f, 3, -10);
		var cmmove = cam.gameObject.AddComponent<CamerMove>();
		cmmove.targetx = 2.55f;
		var shake = cam.gameObject.AddComponent<Animator>();
		// Disabled, the shake Animator's Update does not run.
		shake.enabled = false;

		var gm = Obj("gamemanager").AddComponent<Gamemanager1>();
		gm.socre = 0;
		gm.cmmove = cmmove;
		gm.cubetogenerate = Pillar(0, 1);
		// Prefab takes the template out of the scene's objects, so it never updates, collides or
		// shows; Instantiate copies it.
		Engine.Prefab(gm.cubetogenerate);
		gm.cherryprefab = Obj("cherry");
		gm.cherryprefab.tag = "coin";
		gm.cherryprefab.AddComponent<SpriteRenderer>().sprite = Art("cherry", 0.4f, 0.4f, 0.5f, 1);
		gm.cherryprefab.AddComponent<Collider2D>().isTrigger = true;
		gm.cherryprefab.AddComponent<destroycoin>();
		Engine.Prefab(gm.cherryprefab);
		gm.previous = Pillar(0, 1.5f);
		gm.current = gm.nextcube = Pillar(4, 1);
		gm.perfectsound = Add<AudioSource>("perfectsound");

		var hero = Obj("hero");
		hero.tag = "Player";
		hero.transform.position = new Vector3(0.35f, 0, 0);
		hero.AddComponent<SpriteRenderer>().sprite = Art("hero", 0.6f, 0.8f, 0.5f, 0);
		// The hero's box spans x 0.05..0.65 and y 0..0.8. It only touches the pillar top, which
		// does not count as an overlap, but it lies inside the first pillar's stop zone, so a
		// trigger enter comes on the first frame.
		hero.AddComponent<Collider2D>();
		hero.AddComponent<AudioSource>();
		var pl = hero.AddComponent<NEWPLAYER>();
		pl.GM = gm;
		// The hero and the stick share this one Animator.
		pl.anim = hero.AddComponent<Animator>();
		pl.cameraani = shake;
		pl.ofsetscript = offset;
		pl.reachedsound = new AudioClip();
		pl.flipupsound = new AudioClip();

		var stick = Obj("stick");
		stick.transform.position = new Vector3(0.65f, 0, 4);
		// A y scale of 0 gives the stick no height at first, and its bottom pivot makes it grow
		// upward from y 0.
		stick.transform.localScale = new Vector3(0.03f, 0, 1);
		stick.AddComponent<SpriteRenderer>().sprite = Art("stick", 1, 1, 0.5f, 0);
		stick.AddComponent<AudioSource>();
		var ns = gm.newstick = stick.AddComponent<NEWSTICK>();
		ns.GM = gm;
		ns.player = pl;
		ns.anim = pl.anim;
		ns.flstick = new AudioClip();
		ns.stickstand = Add<AudioSource>("stickstand");
		ns.stickstand.gameObject.SetActive(false);

		var hud = pl.playpanel = Obj("playpanel");
		gm.scoretext = Label("score", "0", hud.transform);
		pl.cherrytext = Label("cherries", "0", hud.transform);
		pl.helptext = Label("helptext", "hold to stretch the stick", hud.transform);
		// Left disabled, the fade script does not run until it is enabled.
		pl.helptext.gameObject.AddComponent<fadeoutscript>().enabled = false;
		var fail = pl.failpanel = Obj("failpanel", null, false);
		gm.currentscore = Label("currentscore", "0", fail.transform);
		pl.highestscore = Label("best", "0", fail.transform);
		var exit = Obj("exitpanel", null, false);
		var perfect = Label("perfect", "PERFECT +2", null);
		perfect.gameObject.SetActive(false);
		perfect.gameObject.AddComponent<perfectpopuooff>();
		var popup = perfect.gameObject.AddComponent<Animator>();
		// While the popup is active, this Animator sends "disable" to the popup's components once
		// every second of game time.
		popup.length = 1;
		popup.endevent = "disable";
		gm.perfecttext = perfect.gameObject;

		var panel = Obj("canvas").AddComponent<playpanel>();
		panel.mainpanel = hud;
		panel.exitpanel = exit;
		panel.stickscript = ns;
		foreach (var h in new[] { "restartbutton", "mainmenubutton" }) Button(Obj(h, fail.transform), panel, h);
		// These handlers sit on panels that start hidden, so they can only be clicked once a
		// script shows the panel.
		foreach (var h in new[] { "yesbuttonclick", "nobuttonclick" }) Button(Obj(h, exit.transform), panel, h);
	}
}
