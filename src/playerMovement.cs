/*
 * Moves the player rigidbody using an input asset. Start looks up the move, look and attack
 * actions and hooks shell firing to attack. Update reads the move vector, and FixedUpdate turns it
 * into a force along camHandler's axes. A footstep sound plays while the body is moving.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class playerMovement : MonoBehaviour
{
    //Input
    public InputActionAsset act;
    public InputAction move;
    public InputAction cam;
    public InputAction fire;

    //Movement controlls
    public float speed;
    public Transform camHandler;
    public float horizontal, vertical;

    public float groundDrag;

    //forwards
    public Vector3 moveDir;
    public Rigidbody rb;

    //Shell Stuff   
    public GameObject shell;
    public Transform cameraTransform;

    //sound
    public AudioSource step;

	void Start()
    {
        move = act.FindAction("move");
        cam = act.FindAction("look");
        fire = act.FindAction("attack");

        fire.performed += fireShell;

        // Drag is copied once here, so later edits to groundDrag are not applied.
        rb.linearDamping = groundDrag;
	}

	public void FixedUpdate()
	{
		movePlayer();

		if (rb.linearVelocity != new Vector3(0, 0, 0))
		{

            if (!step.isPlaying)
            {
				step.Play();
			}
			return;
		}
		else
		{
			step.Stop();
		}
	}

	void Update()
    {
		horizontal = move.ReadValue<Vector2>().x;
		vertical = move.ReadValue<Vector2>().y;
	}

    void movePlayer()
    {
        moveDir = camHandler.forward * vertical + camHandler.right * horizontal;
        // Normalizing keeps diagonal input from pushing harder than straight input.
        rb.AddForce(moveDir.normalized * speed * 10, ForceMode.Force);
	}


    //Shell Stuff
    public void fireShell(InputAction.CallbackContext ctx)
    {
        GetComponent<AudioSource>().Play();
		Instantiate(shell, cameraTransform.position, cameraTransform.rotation);
	}
}
