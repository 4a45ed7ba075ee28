/*
 * Spawns a random colored drop under this object whenever belegt is false, then re-checks after 2
 * seconds and every 10 seconds after that.
 */
using UnityEngine;
using System.Collections;

public class Respawn1 : MonoBehaviour {
	public Level level;
	public bool belegt;
	public GameObject colorDropObject;
	public Color[] colorSortValue;
	Color color;
	public int colorSort;
	string[] colorName = { "Red", "Blue", "Green" };

	// Use this for initialization
	void Start () {
		belegt = false;
		level = Level.instance;

		StartCoroutine (respawnDrop(2));
	}
	IEnumerator respawnDrop (float wait) {
		if(!belegt) {
			// The integer overload excludes 3, giving 0 to 2; colorSortValue therefore needs at
			// least three entries.
			colorSort = Random.Range(0, 3);
			GameObject newDrop = Instantiate(colorDropObject, transform.position, Quaternion.identity) as GameObject;
			newDrop.transform.parent = transform;
			newDrop.name = colorName [colorSort];

			belegt = true;
				
			newDrop.gameObject.renderer.material.color = colorSortValue [colorSort];
		}
				yield return new WaitForSeconds (wait);
				// Starting a fresh coroutine, rather than looping, repeats the check.
				StartCoroutine(respawnDrop (10));
	}
}
