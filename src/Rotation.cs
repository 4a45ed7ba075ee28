using UnityEngine;

public class Rotation : MonoBehaviour {
	public static Rotation instance;
	public float value;
	public int rotationSpeed = 25;

	// Use this for initialization
	void Start () {
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		// Level 4 gives (25+4)*2.5 = 72.5 degrees per second.
		value = (rotationSpeed+Level.instance.level)*2.5f;
		transform.Rotate (0, 0, value * Time.deltaTime);
	}
}
