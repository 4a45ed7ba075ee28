/*
 * xUnit tests on a scene that Program.Scene rebuilds for each test. Frames steps the stub frame
 * loop at 1/30 s with the given keys held and records the player's highest y in top. spawners and
 * DropsOf scan the static scene for spawners and for objects parented to a spawner's transform.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests {
	/// <summary>
	/// xUnit makes a new instance for each test, so this initializer resets the static scene every
	/// time.
	/// </summary>
	DemoScene player = Program.Scene ();
	Level level = Level.instance;
	float top;
	Vector3 at => player.transform.position;
	Respawn1[] spawners => GameObject.scene.Select (o => o.GetComponent<Respawn1> ()).Where (s => s != null).ToArray ();
	GameObject[] DropsOf (Respawn1 spawner) => GameObject.scene.Where (o => o.transform.parent == spawner.transform).ToArray ();

	void Frames (int count, params KeyCode[] keys) {
		for (int i = 0; i < count; i++) {
			GameObject.Frame (1 / 30f, keys);
			top = System.Math.Max (top, at.y);
		}
	}

	[Fact]
	public void RunsRightUntilXReachesOne () {
		Frames (30, KeyCode.RightArrow);
		Assert.InRange (at.x, 1, 1 + 5 / 30f);
	}

	[Fact]
	public void JumpsOnlyWhenGroundedAndLands () {
		Frames (1);
		Frames (1, KeyCode.UpArrow);
		Frames (5);
		// The five keyless frames before this release Up, so this is a fresh key-down in mid-air;
		// top staying within 2.5 to 3 shows it added no jump.
		Frames (1, KeyCode.UpArrow);
		Frames (60);
		Assert.InRange (top, 2.5f, 3);
		Assert.Equal (0, at.y);
	}

	[Fact]
	public void SlidesWhileDownIsHeld () {
		var box = player.GetComponent<BoxCollider2D> ();
		Frames (5, KeyCode.DownArrow);
		Assert.Equal (3.62f, box.size.x);
		Frames (1);
		Assert.Equal (1.6f, box.size.x);
	}

	[Fact]
	public void StandsStillWhilePaused () {
		level.Pause = true;
		Frames (10, KeyCode.RightArrow, KeyCode.UpArrow);
		Assert.Equal (new Vector3 (), at);
	}

	[Fact]
	public void TenDropsMixIntoTheLevelColourAndSpawnersRefill () {
		Frames (62);
		var drops = spawners.SelectMany (DropsOf).ToArray ();
		var mix = new Vector3 ();
		for (int i = 0; i < 10; i++) {
			var color = drops [i].renderer.material.color;
			// Each collected drop adds a tenth of its colour, so a red (1,0,0) drop adds
			// (0.1,0,0).
			mix += new Vector3 (color.r, color.g, color.b) * 0.1f;
			player.OnTriggerEnter2D (drops [i].GetComponent<Collider2D> ());
			Assert.DoesNotContain (drops [i], GameObject.scene);
			if (i < 9) {
				Assert.Equal (mix, new Vector3 (level.r, level.g, level.b));
				Assert.Equal (color, level.dropSlots [i].color);
			}
		}
		player.OnTriggerEnter2D (drops [10].GetComponent<Collider2D> ());
		Assert.Equal (new Color (mix.x, mix.y, mix.z, 1), level.colors [0].color);
		// After the eleventh drop the level is 1, one drop is counted and the RGB sum is 0.1,
		// which is one primary colour times 0.1.
		Assert.Equal ((1, 1, 0.1f), (level.level, level.colorDrop, level.r + level.g + level.b));
		Assert.All (level.dropSlots.Skip (1), slot => Assert.Equal (new Color (1, 1, 1, 1), slot.color));
		Frames (300);
		Assert.All (spawners, spawner => Assert.Single (DropsOf (spawner)));
	}

	[Fact]
	public void WallPushesThePlayerBackAndAddsNoColour () {
		Frames (1);
		player.OnTriggerEnter2D (GameObject.scene.First (o => o.tag == "Wall").GetComponent<Collider2D> ());
		Assert.Equal (-Rotation.instance.value / 30 * 1.5f, at.x, 4);
		Assert.Equal (0, level.r + level.g + level.b + level.colorDrop);
	}

	[Fact]
	public void WorldTurnsFasterEachLevel () {
		level.level = 4;
		Frames (3);
		Assert.Equal (72.5f, Rotation.instance.value);
		// 7.25 is 72.5 × 3 × 1/30, the spin summed over three frames.
		Assert.Equal (7.25f, Rotation.instance.transform.eulerAngles.z, 3);
	}

	[Fact]
	public void EachSpawnerHoldsOneDropOfItsColour () {
		foreach (var frames in new[] { 1, 62 }) {
			Frames (frames);
			foreach (var spawner in spawners) {
				var drop = Assert.Single (DropsOf (spawner));
				// colorSort indexes the names and Program's colours (1,0,0), (0,0,1), (0,1,0) in
				// the same order.
				Assert.Equal (new[] { "Red", "Blue", "Green" } [spawner.colorSort], drop.name);
				Assert.Equal (spawner.colorSortValue [spawner.colorSort], drop.renderer.material.color);
			}
		}
	}
}
