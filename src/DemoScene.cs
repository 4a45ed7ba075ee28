/*
 * Moves a 2D runner character and turns pickups into level colors. Each frame, once PlayerPrefs
 * "started" is 1 and the level isn't paused, Update starts from the controller's velocity, applies
 * arrow-key jump, slide and nudge input, smooths horizontal speed, adds gravity and hands the step
 * to CharacterController2D.move. Trigger contacts with objects named Red, Green or Blue add 0.1 to
 * the matching channel on the shared Level. After ten drops, that channel mix becomes the color of
 * the current level slot.
 */
using UnityEngine;

public class DemoScene : MonoBehaviour
{
	public	Level					level;

	[HideInInspector]
	private float normalizedHorizontalSpeed;
	private bool	slide;

	private CharacterController2D 	_controller;
	private Animator				_animator;
	private RaycastHit2D 			_lastControllerColliderHit;
	private Vector3 				_velocity;
	private BoxCollider2D			box;

	public float gravity = -25f;
	public float runSpeed = 8f;
	public float groundDamping = 20f; // how fast do we change direction? higher means faster
	public float inAirDamping = 5f;
	public float jumpHeight = 3f;

	private void Awake()
	{
		level = Level.instance;
		_animator = GetComponent<Animator>();
		_controller = GetComponent<CharacterController2D>();

		// listen to some events for illustration purposes
		_controller.onControllerCollidedEvent += onControllerCollider;
		_controller.onTriggerEnterEvent += onTriggerEnterEvent;
		_controller.onTriggerExitEvent += onTriggerExitEvent;
		box = gameObject.GetComponent<BoxCollider2D>();
	}

	private void onControllerCollider( RaycastHit2D hit )
	{
		if ( hit.normal.y == 1f )
			return;
	}

#region Event Listeners

	private void onTriggerEnterEvent( Collider2D col )
	{}

	private void onTriggerExitEvent( Collider2D col )
	{}

	#endregion
	void Start () {

	}

	// the Update loop contains a very simple example of moving the character around and controlling the animation
	void Update()
	{
		if (PlayerPrefs.GetInt ("started").Equals (1) && !Level.instance.Pause) {
			_velocity = _controller.velocity;

			// Vertical speed is zeroed only when grounded and not sliding, so a slide keeps
			// whatever vertical speed it had.
			if (_controller.isGrounded && !slide) {
				_velocity.y = 0;
				_animator.Play(Animator.StringToHash("Idle"));
			}

			if (Input.GetKey (KeyCode.RightArrow)) {
				if(transform.position.x < 1)
				{
					transform.localPosition = new Vector3 (transform.localPosition.x + 5 * Time.deltaTime, transform.localPosition.y, transform.localPosition.z);
				}
			}

			// we can only jump whilst grounded
			if (_controller.isGrounded && Input.GetKeyDown (KeyCode.UpArrow)) {
				// Takeoff speed that reaches jumpHeight under gravity, v = sqrt(2hg); with the
				// defaults, sqrt(2 * 3 * 25) is about 12.25.
				_velocity.y = Mathf.Sqrt (2f * jumpHeight * -gravity);
				_animator.Play (Animator.StringToHash ("Jump"));
			}
			if (Input.GetKeyDown (KeyCode.DownArrow)) {
				slide = true;
				_animator.Play (Animator.StringToHash ("Slide"));
				box.size = new Vector2(3.62f, 1.72f);
				transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y + 1, transform.localPosition.z);
			}
			if (Input.GetKeyUp (KeyCode.DownArrow)) {
				slide = false;
				_animator.Play (Animator.StringToHash ("Run"));
				box.size = new Vector2 (1.6f, 3.17f);
				transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y + 1, transform.localPosition.z);
			}

			// apply horizontal speed smoothing it
			var smoothedMovementFactor = _controller.isGrounded ? groundDamping : inAirDamping; // how fast do we change direction?
			// The blend factor is deltaTime times damping, so at 60 fps on the ground it is about
			// 0.0167 * 20 = 0.33 of the gap per frame.
			_velocity.x = Mathf.Lerp (_velocity.x, normalizedHorizontalSpeed * runSpeed, Time.deltaTime * smoothedMovementFactor);

			// apply gravity before moving
			_velocity.y += gravity * Time.deltaTime;

			_controller.move (_velocity * Time.deltaTime);
		}
	}
	public void OnTriggerEnter2D(Collider2D col)
	{
		// If the reference cached in Awake is null, Level.instance is read again here.
		if (level == null) {
			level = Level.instance;
		}
		if (level.colorDrop < 10) {
				if (col.gameObject.name.Equals ("Red")) {
							level.r += 0.1f;
								// colorized receives the drop count before it is incremented, so
								// it sees 0 through 9.
								level.colorized (col.renderer.material.color, level.colorDrop);
							level.colorDrop += 1;
								col.transform.parent.GetComponent<Respawn1> ().belegt = false;
								Destroy (col.gameObject);
				} else if (col.gameObject.name.Equals ("Blue")) {
							level.b += 0.1f;
								level.colorized (col.renderer.material.color, level.colorDrop);
							level.colorDrop += 1;
								col.transform.parent.GetComponent<Respawn1> ().belegt = false;
								Destroy (col.gameObject);
				} else if (col.gameObject.name.Equals ("Green")) {
							level.g += 0.1f;
								level.colorized (col.renderer.material.color, level.colorDrop);
						level.colorDrop += 1;
								col.transform.parent.GetComponent<Respawn1> ().belegt = false;
								Destroy (col.gameObject);
						}
		}
		if (level.colorDrop == 10) {
			level.colorDrop = 0;
			// The ten 0.1 steps sum to 1 across the channels; for example, 5 red, 3 green and 2
			// blue store (0.5, 0.3, 0.2, 1).
			level.colors[level.level].color = new Color(level.r, level.g, level.b, 1);
			level.level++;
			level.r = 0;
			level.g = 0;
			level.b = 0;
			level.resetColor();

		}
		if (col.gameObject.tag.Equals ("Wall")) {
			// Touching a Wall pushes the character back along x by an amount scaled by
			// Rotation.instance.value and the frame time.
			transform.localPosition -= new Vector3(Rotation.instance.value * Time.deltaTime * 1.5f, 0, 0);
		}
	}
	private void OnCollisionEnter2D(Collision2D coll) {
		Debug.Log ("test");
	}
}
