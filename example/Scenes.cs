/*
 * Builds the menu and the duel as builders that Register stores in Host.levels as "menu" and
 * "1x1", for Host.Load to run on a cleared scene. The duel holds a bullet template kept out of the
 * scene, two players with spawn points and buttons filled in by reflection, cameras, the rules
 * object and three pickups.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds the two levels that the engine would load from its scene files, with the names, tags
/// and inspector values that the scripts look up.
/// </summary>
public static class Scenes {
	public static void Register() {
		Host.levels["menu"] = Menu;
		Host.levels["1x1"] = Duel;
	}

	static void Menu() {
		var menu = new GameObject("Menu").AddComponent<MainMenu>();
		menu.Background = menu.gameObject.AddComponent<GUITexture>();
		menu.menusk = new GUISkin();
		menu.menu = menu.gameObject.AddComponent<GUIText>();
	}

	static void Duel() {
		var bullet = new GameObject("bullet");
		// A new GameObject joins the scene, so the template is taken out: it runs no frames, meets
		// no triggers and Find never returns it; only Instantiate copies play.
		Host.scene.Remove(bullet);
		bullet.AddComponent<Rigidbody>();
		var shell = bullet.AddComponent<Collider>();
		// Against a player's sphere of 0.5 this fires once the centres come within 0.6.
		shell.radius = 0.1f;
		shell.isTrigger = true;
		bullet.AddComponent<DamageOnContact>();
		var line = new Texture2D { name = "line" };

		// p1 at z -3 faces +z and p2 at z 3 faces -z.
		var p1 = Player("p1", -3, 0, "Spawn");
		var one = p1.AddComponent<PlayerOneController>();
		var buttons = Controls(one, 0, bullet, line);
		var walk = p1.AddComponent<movement>();
		walk.move = new[] { "q", "w", "a", "s", "d", "1", "2", "3" };
		walk.tex_move = buttons;
		walk.bullet = bullet.transform;
		walk.player = p1.transform;
		walk.spawn = GameObject.Find("Spawn");
		walk.target = "p2";

		var p2 = Player("p2", 3, 180, "Spawn1");
		Controls(p2.AddComponent<move1>(), 1, bullet, line);

		var main = new GameObject("Main Camera");
		var follow = main.AddComponent<camera>();
		follow.cam = main.AddComponent<Camera>();
		follow.p1 = p1.transform;
		follow.p2 = p2.transform;
		new GameObject("Camera1").AddComponent<Camera>().enabled = false;
		new GameObject("Camera2").AddComponent<Camera>().enabled = false;

		var rules = new GameObject("Rules").AddComponent<die>();
		rules.skin = new GUISkin();
		rules.p1 = p1.transform;
		rules.p2 = p2.transform;
		rules.res = new GameObject("res").transform;
		rules.res.position = new Vector3(0, 0, -3);
		rules.P2RespawnPoint = new GameObject("P2RespawnPoint").transform;
		rules.P2RespawnPoint.position = new Vector3(0, 0, 3);
		rules.Player1WinImages = Enumerable.Range(0, 6).Select(i => new Texture2D { name = "p1score" + i }).ToArray();
		rules.Player2WinImages = Enumerable.Range(0, 6).Select(i => new Texture2D { name = "p2score" + i }).ToArray();

		Pickup<autoPat>(-2, -3);
		Pickup<deagPat>(2, -3);
		Pickup<hp>(-2, 3);
	}

	/// <summary>A player at (0, 0, z) with that heading, and its spawn point 0.7 ahead.</summary>
	static GameObject Player(string name, float z, float heading, string spawn) {
		var body = new GameObject(name) { tag = name };
		body.transform.position = new Vector3(0, 0, z);
		body.transform.Rotate(new Vector3(0, heading, 0));
		body.AddComponent<CharacterController>();
		body.AddComponent<Animation>();
		var point = new GameObject(spawn).transform;
		// The parent goes first because the position setter stores the point relative to it, so
		// the spawn follows the body; p1's lands at (0, 0, -2.3) and p2's, turned 180°, at (0, 0,
		// 2.3).
		point.parent = body.transform;
		point.position = body.transform.position + body.transform.forward * 0.7f;
		return body;
	}

	/// <summary>Fills a player script's inspector fields: its eight touch buttons, on objects
	/// anchored at (corner, corner), the bullet prefab, the bar texture and its own transform.</summary>
	static GUITexture[] Controls(MonoBehaviour script, float corner, GameObject bullet, Texture2D line) {
		var names = new[] { "fire", "forw", "left", "back", "right", "automat", "deagle", "knife" };
		var buttons = new GUITexture[names.Length];
		var fields = script.GetType();
		for (int i = 0; i < names.Length; i++) {
			var holder = new GameObject(script.gameObject.name + " " + names[i]);
			// Anchors are screen fractions: corner 0 puts p1's buttons at the bottom left, 1 puts
			// p2's at the top right; pixelInset stays zero here.
			holder.transform.position = new Vector3(corner, corner, 0);
			buttons[i] = holder.AddComponent<GUITexture>();
			// GetField(string) sees public fields only, so each name must be a public field of the
			// script or this line throws.
			fields.GetField(names[i]).SetValue(script, buttons[i]);
		}
		fields.GetField("bullet").SetValue(script, bullet.transform);
		fields.GetField("line").SetValue(script, line);
		fields.GetField("p1").SetValue(script, script.transform);
		return buttons;
	}

	static void Pickup<T>(float x, float z) where T : MonoBehaviour, new() {
		var item = new GameObject(typeof(T).Name);
		item.transform.position = new Vector3(x, 0, z);
		// Named after its script type, as in autoPat, with the default radius 0.5.
		item.AddComponent<Collider>().isTrigger = true;
		item.AddComponent<T>();
	}
}
