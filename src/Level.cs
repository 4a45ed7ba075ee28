/*
 * Shared level state, published through instance in Awake: pause flag, level count, drop count,
 * mixed RGB and slot materials; resetColor whitens every drop slot.
 */
using UnityEngine;

public class Level : MonoBehaviour {
	public static Level instance;
	public bool Pause;
	public int level;
	public int colorDrop;
	public float r, g, b;
	public Material[] colors;
	public Material[] dropSlots;

	void Awake () {
		instance = this;
		PlayerPrefs.SetInt ("started", 1);
	}

	public void colorized (Color color, int slot) {
		dropSlots [slot].color = color;
	}

	public void resetColor () {
		foreach (Material slot in dropSlots)
			slot.color = new Color (1, 1, 1, 1);
	}
}
