/*
 * Moves the player through a 2D level whose gravity can point down or up. FixedUpdate sets
 * horizontal velocity from input. Update casts short rays from the feet or head checks to set
 * grounded and allow jumps. Trigger zones flip the global Physics2D.gravity and mark the level as
 * completed. gravityDirection chooses which pair of checks is used, which sign the jump takes and
 * which way the sprite tilts, and the sprite leans toward desiredRotation while airborne.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;


public class RescuebitCharacterController : MonoBehaviour {
	
	public float maxSpeed;									// The fastest the player can travel in the x axis.
	public float jumpForce;									// Determines player's current jump height.
	private bool leftButtonHeld;
	private bool rightButtonHeld;

	public LevelManager levelManager;

	public Transform topLeftCheck, topRightCheck;	// A position marking where to check if player's head is on ceiling
	public Transform bottomLeftCheck, bottomRightCheck;	// A position marking where to check if player's feet are on ground
	public bool grounded = true;

	private GravityDirection gravityDirection = GravityDirection.down;		// Where the current direction of the player's gravity is pointing
	private Transform firstCheck;
	private Transform secondCheck;
	public Transform sprite;
	public AudioSource audio;
	public AudioClip jumpClip;
	public AudioClip gravitySwapClip;

	public int desiredRotation;

	public bool levelCompleted = false;

	private enum GravityDirection{
		up,
		down
	}

	// Use this for initialization
	void Awake () {
		// The children with these names must exist, because Update reads their positions every
		// frame.
		topLeftCheck = transform.Find("TopLeftCheck");
		topRightCheck = transform.Find("TopRightCheck");
		bottomLeftCheck = transform.Find("BottomLeftCheck");
		bottomRightCheck = transform.Find("BottomRightCheck");
	}
	
	void Start () {
		// Physics2D.gravity is global and a gravity swapper may have left it pointing up, so each
		// level starts with it pointing down again, matching gravityDirection's initial value.
		Physics2D.gravity = new Vector2(0f, -9.8f);
	}
	
	// Update is called once per frame
	void Update () {
		if(gravityDirection == GravityDirection.down)
		{
			// These rays reach 0.2 below the feet, and a hit counts only if its collider is tagged
			// LevelCollider.
			RaycastHit2D leftCheck = Physics2D.Raycast(bottomLeftCheck.position, -Vector2.up, 0.2f);
			RaycastHit2D rightCheck = Physics2D.Raycast(bottomRightCheck.position, -Vector2.up, 0.2f);
			// The right ray is consulted when the left ray meets no level collider.
			if(leftCheck.collider != null && leftCheck.collider.tag == "LevelCollider")
			{
				if(leftCheck.collider.tag == "LevelCollider")
				{
					grounded = true;
				}
				else
				{
					grounded = false;
				}
			}
			else if(rightCheck.collider != null)
			{
				if(rightCheck.collider.tag == "LevelCollider")
				{
					grounded = true;
				}
				else
				{
					grounded = false;
				}
			}
			else
			{
				grounded = false;
			}
			
			if (CrossPlatformInputManager.GetButtonDown("Jump") || Input.GetButtonDown("Jump")) {
				if(grounded)
				{
					audio.PlayOneShot(jumpClip);
					GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, jumpForce));
				}
			}
		}
		else if(gravityDirection == GravityDirection.up)
		{
			// With gravity up, the head checks act as feet and cast 0.1 upward.
			RaycastHit2D leftCheck = Physics2D.Raycast(topLeftCheck.position, Vector2.up, 0.1f);
			RaycastHit2D rightCheck = Physics2D.Raycast(topRightCheck.position, Vector2.up, 0.1f);
			if(leftCheck.collider != null && leftCheck.collider.tag == "LevelCollider")
			{
				if(leftCheck.collider.tag == "LevelCollider")
				{
					grounded = true;
				}
				else
				{
					grounded = false;
				}
			}
			else if(rightCheck.collider != null)
			{
				if(rightCheck.collider.tag == "LevelCollider")
				{
					grounded = true;
				}
				else
				{
					grounded = false;
				}
			}
			else
			{
				grounded = false;
			}
			
			if (CrossPlatformInputManager.GetButtonDown("Jump") || Input.GetButtonDown("Jump")) {
				if(grounded)
				{
					audio.PlayOneShot(jumpClip);
					// The force is negated so the jump pushes away from the ceiling the player
					// stands on.
					GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, -jumpForce));
				}
			}
		}
		
		//smoothly rotate
		sprite.transform.rotation = Quaternion.Euler(0, 0, Mathf.LerpAngle(sprite.transform.rotation.eulerAngles.z, desiredRotation, Time.deltaTime*5));
		
		// When grounded, the sprite snaps upright, so the tilt set by Move shows only while
		// airborne.
		if(grounded)
		{
			sprite.transform.rotation = Quaternion.Euler(0, 0, 0);
		}
	}
	
	void FixedUpdate () {
		// set movement direction
		Move(CrossPlatformInputManager.GetAxis("Horizontal"), CrossPlatformInputManager.GetAxis("Vertical"));
	}
	
	public void Move(float moveX, float moveY){
		//control player
		if(gravityDirection == GravityDirection.up || gravityDirection == GravityDirection.down)
		{
			// Only x is set; keeping the current y velocity leaves gravity and jump forces intact.
			GetComponent<Rigidbody2D>().velocity = new Vector2(moveX*maxSpeed, GetComponent<Rigidbody2D>().velocity.y);
		}

		
		//Flip sprite
		if(Mathf.Approximately(moveX,0))
		{
			// Near-zero input resets the target tilt. Moving right with gravity down targets -90,
			// and both tilts are inverted when gravity points up.
			desiredRotation = 0;
		}
		else if(moveX >= 0)
		{
			if(gravityDirection == GravityDirection.down)
			{
				desiredRotation = -90;
			}
			if(gravityDirection == GravityDirection.up)
			{
				desiredRotation = 90;
			}
		}
		else if(moveX <= 0)
		{
			if(gravityDirection == GravityDirection.down)
			{
				desiredRotation = 90;
			}
			if(gravityDirection == GravityDirection.up)
			{
				desiredRotation = -90;
			}
		}
	}

	void OnTriggerEnter2D (Collider2D coll)
	{
		if (coll.gameObject.tag == "GravitySwapperUp")
		{
			audio.PlayOneShot(gravitySwapClip);
			// This flips gravity in the physics settings for every body, not just the player.
			Physics2D.gravity = new Vector2(0f, 9.8f);
			gravityDirection = GravityDirection.up;
		}
		
		if (coll.gameObject.tag == "GravitySwapperDown")
		{
			audio.PlayOneShot(gravitySwapClip);
			Physics2D.gravity = new Vector2(0f, -9.8f);
			gravityDirection = GravityDirection.down;
		}
		if (coll.gameObject.tag == "Finish") {
			levelCompleted = true;
			// Disabling the player's collider stops any further contacts once the finish is
			// reached.
			GetComponent<Collider2D>().enabled = false;
		}
	}
}
