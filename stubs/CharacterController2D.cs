// Stand-in for the CharacterController2D component, from DemoScene's calls: the ground is y = 0.
using UnityEngine;

public class CharacterController2D : MonoBehaviour {
	public event System.Action<RaycastHit2D> onControllerCollidedEvent;
	public event System.Action<Collider2D> onTriggerEnterEvent, onTriggerExitEvent;
	public Vector3 velocity;
	public bool isGrounded;

	public void move (Vector3 deltaMovement) {
		var from = transform.position;
		var to = from + deltaMovement;
		isGrounded = to.y <= 0;
		if (isGrounded)
			to.y = 0;
		transform.position = to;
		velocity = (to - from) * (1 / Time.deltaTime);
	}
}
