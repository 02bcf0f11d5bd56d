/*
 * Moves a CharacterController from the Vertical and Horizontal axes, either Shift key and the Jump
 * button, and crossfades idle, walk, run and jump clips on the separate currentModel. Each Update
 * turns input into a facing direction and a smoothed speed, applies gravity and then jumping,
 * calls Move once and keeps the collision flags it returns. Every grounded check reads those
 * flags, so it reflects the previous Move. Jumps are buffered through timestamps and announced
 * with SendMessage, which also calls this class's own DidJump, DidJumpReachApex and DidLand
 * receivers if present. The Animation component found in Awake decides whether the animation block
 * runs at all.
 */
using UnityEngine;
[RequireComponent(typeof (CharacterController))]
public class PlayerMovement : MonoBehaviour
{
	/// <summary>
	/// Seconds after a jump during which ApplyJumping ignores any new jump request.
	/// </summary>
	private float jumpRepeatTime = 0.05f;

	/// <summary>
	/// How long a Jump press stays buffered: a press up to 0.15 s before the controller reports
	/// ground still starts a jump.
	/// </summary>
	private float jumpTimeout = 0.15f;

	/// <summary>
	/// Window read by IsGroundedWithTimeout: the character counts as recently grounded for 0.25 s
	/// after lastGroundedTime.
	/// </summary>
	private float groundedTimeout = 0.25f;

	public GameObject currentModel;

	public AnimationClip idleAnimation;

	public AnimationClip walkAnimation;

	public AnimationClip runAnimation;

	public AnimationClip jumpPoseAnimation;

	private Animation _animation;

	/// <summary>
	/// Set to Walking or Running on every grounded frame and to Jumping by DidJump; Update picks
	/// the clip from it.
	/// </summary>
	private PlayerMovement.CharacterState characterState;

	public float walkMaxAnimationSpeed = 0.75f;

	public float runMaxAnimationSpeed = 1f;

	public float jumpAnimationSpeed = 1.15f;

	public float landAnimationSpeed = 1f;

	public float walkSpeed = 2f;

	public float runSpeed = 6f;

	public float inAirControlAcceleration = 3f;

	public float jumpHeight = 0.5f;

	public float gravity = 20f;

	public float speedSmoothing = 10f;

	public float rotateSpeed = 500f;

	public bool canJump = true;

	private float verticalSpeed;

	private float moveSpeed;

	private Vector3 moveDirection = Vector3.zero;

	private CollisionFlags collisionFlags;

	/// <summary>
	/// Starts far in the past so nothing is buffered at load; DidJump puts it back there, so one
	/// press gives one jump.
	/// </summary>
	private float lastJumpButtonTime = -10f;

	private float lastJumpTime = -1f;

	/// <summary>
	/// Steering gathered while airborne; it grows with held input and Update clears it on any
	/// grounded frame.
	/// </summary>
	private Vector3 inAirVelocity = Vector3.zero;

	private bool jumping;

	private bool jumpingReachedApex;

	private bool movingBack;

	private bool isMoving;

	private float lastGroundedTime;

	/// <summary>
	/// When false, Update clears the input axes each frame and ApplyGravity leaves verticalSpeed
	/// unchanged.
	/// </summary>
	public bool isControllable = true;

	/// <summary>
	/// Any missing clip turns all animation off, and Update then skips its animation block.
	/// currentModel must be assigned before Awake; ChangeMainCharacter runs it again for a new model.
	/// </summary>
	public void Awake()
	{
		this.moveDirection = base.transform.TransformDirection(Vector3.forward);
		this._animation = this.currentModel.GetComponent<Animation>();
		if (!this._animation)
		{
			Debug.Log("The character you would like to control doesn't have animations. Moving might look weird.");
		}
		if (!this.idleAnimation)
		{
			this._animation = null;
			Debug.Log("No idle animation found. Turning off animations.");
		}
		if (!this.walkAnimation)
		{
			this._animation = null;
			Debug.Log("No walk animation found. Turning off animations.");
		}
		if (!this.runAnimation)
		{
			this._animation = null;
			Debug.Log("No run animation found. Turning off animations.");
		}
		if (!this.jumpPoseAnimation && this.canJump)
		{
			this._animation = null;
			Debug.Log("No jump animation found and the character has canJump enabled. Turning off animations.");
		}
	}

	/// <summary>
	/// Turns the raw axes into moveDirection and moveSpeed on the ground, or into extra
	/// inAirVelocity in the air.
	/// </summary>
	private void UpdateSmoothedMovementDirection()
	{
		bool grounded = this.IsGrounded();
		float verticalInput = Input.GetAxisRaw("Vertical");
		float horizontalInput = Input.GetAxisRaw("Horizontal");
		// Input is relative to the character's own facing, which Update sets from moveDirection on
		// grounded frames.
		Vector3 forward = base.transform.TransformDirection(Vector3.forward);
		if (verticalInput < -0.2f)
		{
			this.movingBack = true;
		}
		else
		{
			this.movingBack = false;
		}
		this.isMoving = (Mathf.Abs(horizontalInput) > 0.1 || Mathf.Abs(verticalInput) > 0.1);
		// Horizontal moves along the right of the current forward vector, vertical along it.
		Vector3 targetDirection = (horizontalInput * new Vector3(forward.z, 0f, -forward.x)) + (verticalInput * forward);
		if (grounded)
		{
			if (targetDirection != Vector3.zero)
			{
				// Below 90% of walk speed (1.8 with defaults) the direction snaps to the input;
				// faster, it turns at most rotateSpeed degrees per second, about 8 degrees in a 60
				// fps frame.
				if (this.moveSpeed < this.walkSpeed * 0.9f && grounded)
				{
					string previousDirection = this.moveDirection.ToString();
					this.moveDirection = targetDirection.normalized;
					Debug.Log("MoveDir1: " + previousDirection + ", MoveDir2: " + this.moveDirection.ToString());
				}
				else
				{
					this.moveDirection = Vector3.RotateTowards(this.moveDirection, targetDirection, this.rotateSpeed * Mathf.Deg2Rad * Time.deltaTime, 1000f);
					this.moveDirection = this.moveDirection.normalized;
				}
			}
			// Lerp closes this fraction of the gap each frame: at 60 fps, 10 × 0.0167 ≈ 0.17, so
			// walking from rest reaches about 0.33 in the first frame.
			float curSmooth = this.speedSmoothing * Time.deltaTime;
			// Capped at 1, so a diagonal input is no faster than a straight one.
			float targetSpeed = Mathf.Min(targetDirection.magnitude, 1f);
			this.characterState = PlayerMovement.CharacterState.Idle;
			if (!Input.GetKey(KeyCode.LeftShift) && !Input.GetKey(KeyCode.RightShift))
			{
				targetSpeed = targetSpeed * this.walkSpeed;
				this.characterState = PlayerMovement.CharacterState.Walking;
			}
			else
			{
				targetSpeed = targetSpeed * this.runSpeed;
				this.characterState = PlayerMovement.CharacterState.Running;
			}
			this.moveSpeed = Mathf.Lerp(this.moveSpeed, targetSpeed, curSmooth);
		}
		else if (this.isMoving)
		{
			// Adds inAirControlAcceleration units per second along the normalized input, so weak
			// and full stick push equally.
			this.inAirVelocity = this.inAirVelocity + (targetDirection.normalized * Time.deltaTime) * this.inAirControlAcceleration;
		}
	}

	/// <summary>
	/// Starts a jump only when grounded, canJump is set and Jump was pressed within jumpTimeout,
	/// giving verticalSpeed the value for jumpHeight.
	/// </summary>
	private void ApplyJumping()
	{
		if (this.lastJumpTime + this.jumpRepeatTime > Time.time)
		{
			return;
		}
		if (this.IsGrounded() && this.canJump && Time.time < this.lastJumpButtonTime + this.jumpTimeout)
		{
			this.verticalSpeed = this.CalculateJumpVerticalSpeed(this.jumpHeight);
			base.SendMessage("DidJump", SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Marks the apex once a jump's vertical speed stops rising, then holds verticalSpeed at zero
	/// on the ground or subtracts gravity per second in the air.
	/// </summary>
	private void ApplyGravity()
	{
		if (this.isControllable)
		{
			if (this.jumping && !this.jumpingReachedApex && this.verticalSpeed <= 0f)
			{
				this.jumpingReachedApex = true;
				base.SendMessage("DidJumpReachApex", SendMessageOptions.DontRequireReceiver);
			}
			if (this.IsGrounded())
			{
				this.verticalSpeed = 0f;
			}
			else
			{
				this.verticalSpeed = this.verticalSpeed - (this.gravity * Time.deltaTime);
			}
		}
	}

	private void DidJump()
	{
		this.jumping = true;
		this.jumpingReachedApex = false;
		this.lastJumpTime = Time.time;
		this.lastJumpButtonTime = -10f;
		this.characterState = PlayerMovement.CharacterState.Jumping;
	}

	/// <summary>
	/// From v² = 2gh: height 0.5 and gravity 20 give √20 ≈ 4.47 units per second upward.
	/// </summary>
	private float CalculateJumpVerticalSpeed(float targetJumpHeight)
	{
		return Mathf.Sqrt(2f * targetJumpHeight * this.gravity);
	}

	private void OnControllerColliderHit(ControllerColliderHit hit)
	{
		if (hit.moveDirection.y > 0.01f)
		{
			return;
		}
	}

	private float GetSpeed()
	{
		return this.moveSpeed;
	}

	private bool IsJumping()
	{
		return this.jumping;
	}

	private bool IsGrounded()
	{
		// Reads the flags stored from the last CharacterController.Move in Update.
		return (this.collisionFlags & CollisionFlags.Below) != 0;
	}

	private Vector3 GetDirection()
	{
		return this.moveDirection;
	}

	private bool IsMovingBackwards()
	{
		return this.movingBack;
	}

	private bool IsMoving()
	{
		return (Mathf.Abs(Input.GetAxisRaw("Vertical")) + Mathf.Abs(Input.GetAxisRaw("Horizontal"))) > 0.5f;
	}

	private bool HasJumpReachedApex()
	{
		return this.jumpingReachedApex;
	}

	private bool IsGroundedWithTimeout()
	{
		return this.lastGroundedTime + this.groundedTimeout > Time.time;
	}

	/// <summary>
	/// Unity calls Reset in the editor when the component is added or reset, so the object gets the
	/// Player tag.
	/// </summary>
	private void Reset()
	{
		base.gameObject.tag = "Player";
	}

	private void Update()
	{
		if (!this.isControllable)
		{
			Input.ResetInputAxes();
		}
		if (Input.GetButtonDown("Jump"))
		{
			this.lastJumpButtonTime = Time.time;
		}
		this.UpdateSmoothedMovementDirection();
		// Gravity runs before jumping: on the ground ApplyGravity zeroes verticalSpeed, so the
		// other order would cancel the jump speed set in the same frame.
		this.ApplyGravity();
		this.ApplyJumping();
		// Ground speed along moveDirection, vertical speed and air control are summed, then scaled
		// to this frame's displacement.
		Vector3 movement = (this.moveDirection * this.moveSpeed) + (new Vector3(0f, this.verticalSpeed, 0f) + this.inAirVelocity);
		movement = movement * Time.deltaTime;
		CharacterController controller = base.GetComponent<CharacterController>();
		// These flags decide grounding for the rest of this frame and the input and gravity steps
		// of the next.
		this.collisionFlags = controller.Move(movement);
		if (this._animation)
		{
			if (this.characterState == PlayerMovement.CharacterState.Jumping)
			{
				// Before the apex the jump pose plays forward; after it the same clip plays
				// backward at landAnimationSpeed, and ClampForever holds the end frame instead of
				// looping.
				if (!this.jumpingReachedApex)
				{
					this._animation[this.jumpPoseAnimation.name].speed = this.jumpAnimationSpeed;
					this._animation[this.jumpPoseAnimation.name].wrapMode = WrapMode.ClampForever;
					this._animation.CrossFade(this.jumpPoseAnimation.name);
				}
				else
				{
					this._animation[this.jumpPoseAnimation.name].speed = -this.landAnimationSpeed;
					this._animation[this.jumpPoseAnimation.name].wrapMode = WrapMode.ClampForever;
					this._animation.CrossFade(this.jumpPoseAnimation.name);
				}
			}
			else if (controller.velocity.sqrMagnitude >= 0.1f)
			{
				if (this.characterState == PlayerMovement.CharacterState.Running)
				{
					// Clip speed follows real speed but is capped: walking at 2 units per second
					// plays the walk clip at 0.75.
					this._animation[this.runAnimation.name].speed = Mathf.Clamp(controller.velocity.magnitude, 0f, this.runMaxAnimationSpeed);
					this._animation.CrossFade(this.runAnimation.name);
				}
				else if (this.characterState == PlayerMovement.CharacterState.Walking)
				{
					this._animation[this.walkAnimation.name].speed = Mathf.Clamp(controller.velocity.magnitude, 0f, this.walkMaxAnimationSpeed);
					this._animation.CrossFade(this.walkAnimation.name);
				}
			}
			else
			{
				// Reached when the controller moved slower than about 0.32 units per second, a
				// squared speed under 0.1.
				this._animation.CrossFade(this.idleAnimation.name);
			}
		}
		if (this.IsGrounded())
		{
			base.transform.rotation = Quaternion.LookRotation(this.moveDirection);
		}
		else
		{
			Vector3 horizontalMovement = new Vector3(movement.x, 0f, movement.z);
			// Airborne, the character faces its horizontal step, skipping steps under about 0.03
			// units whose direction would be near zero.
			if (horizontalMovement.sqrMagnitude > 0.001f)
			{
				base.transform.rotation = Quaternion.LookRotation(horizontalMovement);
			}
		}
		if (this.IsGrounded())
		{
			this.lastGroundedTime = Time.time;
			this.inAirVelocity = Vector3.zero;
			// Landing clears jumping, so DidLand is sent once per jump.
			if (this.jumping)
			{
				this.jumping = false;
				base.SendMessage("DidLand", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	private enum CharacterState
	{
		Idle,
		Walking,
		Running,
		Jumping
	}
}
