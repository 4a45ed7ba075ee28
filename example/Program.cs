/*
 * Builds the demo scene and drives it from standard input. Scene empties the shared static scene
 * and coroutine queue, then adds the level, the rotating world, eleven spawners sharing one drop
 * template, a tagged wall and the player, and returns the player's DemoScene. Main runs one 1/30 s
 * frame per input line, then applies any "hit" line and prints a status line.
 */
using System.Linq;
using UnityEngine;

public static class Program {
	public static DemoScene Scene () {
		GameObject.scene.Clear ();
		GameObject.waiting.Clear ();
		var level = new GameObject ("Level").AddComponent<Level> ();
		level.colors = new Material [5].Select (slot => new Material ()).ToArray ();
		level.dropSlots = new Material [10].Select (slot => new Material ()).ToArray ();
		new GameObject ("World").AddComponent<Rotation> ();
		var drop = new GameObject ("Drop");
		drop.AddComponent<Collider2D> ();
		// Taken out of the scene so the template gets no frames of its own.
		GameObject.scene.Remove (drop);
		for (int i = 0; i < 11; i++) {
			var spawner = new GameObject ("Spawner").AddComponent<Respawn1> ();
			spawner.colorDropObject = drop;
			spawner.colorSortValue = new [] { new Color (1, 0, 0, 1), new Color (0, 0, 1, 1), new Color (0, 1, 0, 1) };
		}
		var wall = new GameObject ("Wall");
		wall.tag = "Wall";
		wall.AddComponent<Collider2D> ();
		var player = new GameObject ("Player");
		player.AddComponent<Animator> ();
		player.AddComponent<BoxCollider2D> ().size = new Vector2 (1.6f, 3.17f);
		player.AddComponent<CharacterController2D> ();
		return player.AddComponent<DemoScene> ();
	}

	public static void Main () {
		var player = Scene ();
		for (string line; (line = System.Console.ReadLine ()) != null;) {
			// Key names lose "Arrow" and are matched against the line's words, so the line "Right
			// Up" holds RightArrow and UpArrow.
			GameObject.Frame (1 / 30f, System.Enum.GetValues<KeyCode> ().Where (key => line.Split (' ').Contains (key.ToString ().Replace ("Arrow", ""))).ToArray ());
			var hit = GameObject.scene.Select (o => o.GetComponent<Collider2D> ()).FirstOrDefault (c => line == "hit " + c?.gameObject.name);
			if (hit != null)
				player.OnTriggerEnter2D (hit);
			var at = player.transform.position;
			var level = Level.instance;
			System.Console.WriteLine ($"t={Time.time:F2} x={at.x:F2} y={at.y:F2} width={player.GetComponent<BoxCollider2D> ().size.x} rgb={level.r:F1},{level.g:F1},{level.b:F1} drops={level.colorDrop} level={level.level} spin={Rotation.instance.value}");
		}
	}
}
