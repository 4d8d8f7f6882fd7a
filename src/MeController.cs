using UnityEngine;
/// <summary>
/// MeController is the main controller of the game. It controls the input from the user and checks for the "Change Dimension"
/// input. If the user has requested a dimension change, it changes the right camera to be active.
/// 
/// On a dimension change, it also:
///     1) changes material colours
///     2) changes box colliders
///     3) checks for overlapping colliders in the new oritentation and kills him
/// 
/// </summary>
public class MeController : MonoBehaviour {
    /// <summary>
    /// Only TOP and SIDE are ever assigned.
    /// </summary>
    enum Dimension { TOP, SIDE,PERP}
    Dimension dimension;
    /// <summary>
    /// Force scales with deltaTime, so a full axis at 60 fps pushes about 500/60 ≈ 8.3 per frame.
    /// </summary>
    public float speed = 500;
    public float maxAccel = 6;
    public float jumpForce = 10000;
    //The Cameras are activated when the dimension changes
    public Camera camTop;
    public Camera camSide;
    Scaler scaler;
    float distToGround;
    ParticleSystem ps;
    // If this is false, the player can't go in to 2D side view.
    public bool canSide;
    public Vector3 spawnPoint;
    /// <summary>
    /// Magic clears this to freeze input, and Update checks it before reading any key.
    /// </summary>
    [SerializeField]
    public bool isAlive = true;
    TimeManager tim;
    public bool showTime;
    public AudioSource jump;
    public AudioSource change;
	// Use this for initialization
	void Start () {
        //some objects, components set up so they don't have to be added in the inspector
        tim = GameObject.FindGameObjectWithTag("GameController").GetComponent<TimeManager>();
        // Level colliders start in top layout, so this must match dimension = TOP before
        // SwitchColour runs.
        scaler = GameObject.FindGameObjectWithTag("level").GetComponent<Scaler>();
        camTop = GameObject.FindGameObjectWithTag("top").GetComponent<Camera>();
        camSide = GameObject.FindGameObjectWithTag("side").GetComponent<Camera>();
        camTop.enabled = true;
        camSide.enabled = false;
        dimension = Dimension.TOP;
        scaler.SwitchColliders(false);
        SwitchColour();
        // This is half the collider height; isGrounded adds 0.1 to it so the ray reaches just past
        // the feet.
        distToGround = collider.bounds.extents.y;
        ps = GetComponentInChildren<ParticleSystem>();
        //in case any of the levels require a spawn in a different position
        if (transform.position.x > 50)
            SwitchDimension();
        if (transform.position.x > 100)
            canSide = true;

        
	}
	
	// Update is called once per frame
	void Update () {
        if (isAlive) {
            // Toggling both cameras keeps exactly one enabled, and the new dimension is read back
            // from which one is on.
            if (Input.GetKeyDown(KeyCode.E) && canSide) {
                change.Play();
                camTop.enabled = !camTop.enabled;
                camSide.enabled = !camSide.enabled;
                dimension = camTop.enabled ? Dimension.TOP : Dimension.SIDE;
                switch (dimension) {
                    case Dimension.SIDE:
                        // Enable all the side BoxColliders and disenable all the TOP ones
                        scaler.SwitchColliders(true);
                        SwitchColour();
                        // Runs after the colliders are resized, so the overlap test sees the new
                        // layout and may kill the player at once.
                        CheckSideCollisions();
                        break;
                    case Dimension.TOP:
                        // Enable all the TOP BoxColliders and disenable all the side ones
                        scaler.SwitchColliders(false);
                        SwitchColour();
                        CheckTopCollisions();
                        break;

                }
            }
            //move horizontally
            if (Input.GetAxis("Horizontal") != 0)
                rigidbody.AddForce(new Vector3(Input.GetAxis("Horizontal") * Time.deltaTime * speed, 0, 0));
            //forward/backward (only for top-down)
            if (Input.GetAxis("Vertical") != 0 && dimension != Dimension.SIDE)
                rigidbody.AddForce(new Vector3(0, 0, Input.GetAxis("Vertical") * Time.deltaTime * speed));
            //jump in 2D side view
            if (Input.GetButtonDown("Jump") && dimension == Dimension.SIDE && isGrounded()) {
                jump.Play();
                // GetButtonDown already requires the key, so the Jump axis is near 1 here; this
                // gives about 10000/60 ≈ 167 upward force at 60 fps.
                rigidbody.AddForce(new Vector3(0, Input.GetAxis("Jump") * Time.deltaTime * jumpForce, 0));
            }

            // Clamps x and z to ±maxAccel (6). Vertical speed is left alone so jumps and falls are
            // not cut.
            Vector3 vel = rigidbody.velocity;
            //constrain velocity so stops the billion/second acceleration bunnyhop madness
            if (Mathf.Abs(vel.x) > maxAccel) {
                if (vel.x > 0)
                    vel.x = maxAccel;
                if (vel.x < 0)
                    vel.x = -maxAccel;
            }
            if (Mathf.Abs(vel.z) > maxAccel) {
                if (vel.z > 0)
                    vel.z = maxAccel;
                if (vel.z < 0)
                    vel.z = -maxAccel;
            }
            //set the velocity
            rigidbody.velocity = vel;
        }
    }
    bool isGrounded() {
        // This only hits something if a collider lies within 0.1 below the bottom of the capsule.
        return Physics.Raycast(transform.position, -Vector3.up,distToGround+0.1f);
    }
    void SwitchColour() {
        if(dimension==Dimension.SIDE)
            renderer.material.color = new Color(0.725f, 0.059f,0.059f);
        if (dimension == Dimension.TOP)
            renderer.material.color = new Color(0.882f, 0.706f,0.118f);
    }


    #region Collision Detection

    /// <summary>
    /// If Havok switches to 2D side view, he may be overlapping with objects that weren't a problem in the other 
    /// dimensions. This checks for any collisions with things he shouldn't be overlapping, namely obstacles that
    /// have the 2D collider>
    /// </summary>
    private void CheckSideCollisions() {
        // Each ray starts 10 units behind the player and is cast forward 500 along the view axis.
        // Any hit on the Death layer means the player sits inside an obstacle in side view.
        RaycastHit[] rightRayHit = Physics.RaycastAll(new Vector3(transform.position.x - transform.localScale.x / 2 + 0.1f, transform.position.y, transform.position.z - 10), transform.forward, 500,1<<LayerMask.NameToLayer("Death"));
        RaycastHit[] leftRayHit = Physics.RaycastAll(new Vector3(transform.position.x - transform.localScale.x / 2 - 0.1f, transform.position.y, transform.position.z - 10), transform.forward, 500,1<<LayerMask.NameToLayer("Death"));
        RaycastHit[] upRayHit = Physics.RaycastAll(new Vector3(transform.position.x, transform.position.y + 0.9f, transform.position.z - 10), transform.forward, 500, 1 << LayerMask.NameToLayer("Death"));
        RaycastHit[] downRayHit = Physics.RaycastAll(new Vector3(transform.position.x, transform.position.y - 0.9f, transform.position.z - 10), transform.forward, 500, 1 << LayerMask.NameToLayer("Death"));
        RaycastHit[] defRayHit = Physics.RaycastAll(new Vector3(transform.position.x + transform.localScale.x / 2, transform.position.y, transform.position.z - 10), transform.forward, 500, 1 << LayerMask.NameToLayer("Death"));
        if (rightRayHit.Length > 0 || leftRayHit.Length > 0 || upRayHit.Length > 0 || downRayHit.Length > 0 || defRayHit.Length > 0) {
            print("side");
            Die();
        }
    }

    /// <summary>
    /// If Havok switches to 2D top down view, he may be overlapping with objects that weren't a problem in the other 
    /// dimensions. This checks for any collisions with things he shouldn't be overlapping, namely obstacles that
    /// have the 2D collider>
    /// </summary>
    private void CheckTopCollisions() {
        // Same test for top view. The rays are cast upward from the player's own height, so they
        // find Death colliders stacked above him.
        RaycastHit[] rightRayHit = Physics.RaycastAll(new Vector3(transform.position.x - transform.localScale.x / 2 + 0.1f, transform.position.y, transform.position.z), transform.up, 500,1<<LayerMask.NameToLayer("Death"));
        RaycastHit[] leftRayHit = Physics.RaycastAll(new Vector3(transform.position.x - transform.localScale.x / 2 - 0.1f, transform.position.y, transform.position.z), transform.up, 500, 1 << LayerMask.NameToLayer("Death"));
        RaycastHit[] upRayHit = Physics.RaycastAll(new Vector3(transform.position.x, transform.position.y, transform.position.z + transform.localScale.z / 2 - 0.1f), transform.up, 500, 1 << LayerMask.NameToLayer("Death"));
        RaycastHit[] downRayHit = Physics.RaycastAll(new Vector3(transform.position.x, transform.position.y, transform.position.z - transform.localScale.z / 2 + 0.1f), transform.up, 500, 1 << LayerMask.NameToLayer("Death"));
        RaycastHit[] defRayHit = Physics.RaycastAll(new Vector3(transform.position.x + transform.localScale.x / 2, transform.position.y, transform.position.z), transform.up, 500, 1 << LayerMask.NameToLayer("Death"));
        if (rightRayHit.Length > 0 || leftRayHit.Length > 0 || upRayHit.Length > 0 || downRayHit.Length > 0 || defRayHit.Length > 0) {
            // Lifts the particle emitter to y = 10 so the death burst shows from the overhead
            // camera.
            ps.transform.position = new Vector3(ps.transform.position.x, 10, ps.transform.position.z);
            Die();
        }
    }
    #endregion
    /// <summary>
    /// Death event: detaches any serialised children - not particles, a junction or camera.
    /// In addition, it creates a new Player (different instance) and adds it to the many worlds. This this is
    /// just a different instance, not actually the same object!
    /// 
    /// Then it displays the death particles that are an inversion of the player particles, 
    /// then destroys the old instance.
    /// </summary>
    public void Die() {
        //don't destroy the junction or camera
        transform.DetachChildren();
        // The burst takes the current view colour (red for side, yellow for top).
        ps.startColor=renderer.material.color;
        ps.Emit(50);
        ps.GetComponent<ParticleDestroy>().Destroy();
        // Hands over the latest checkpoint before this instance goes away; TimeManager spawns the
        // new player there after 3 s.
        tim.spawnPoint=spawnPoint;
        tim.SpawnMe();
        // From this call on, scripts holding a reference to this MeController must look up the new
        // player again.
        Destroy(gameObject);
    }
    /// <summary>
    /// Switches dimensions in the trigger points so any overlaps are more predictable. and dimension changes are more forceful (for the trigger points)
    /// </summary>
    public void SwitchDimension() {
        // Same steps as pressing E, but it ignores canSide and isAlive, so triggers and Start can
        // force a switch.
        change.Play();
        camTop.enabled = !camTop.enabled;
        camSide.enabled = !camSide.enabled;
        dimension = camTop.enabled ? Dimension.TOP : Dimension.SIDE;
        switch (dimension) {
            case Dimension.SIDE:
                // Enable all the side BoxColliders and disenable all the TOP ones
                scaler.SwitchColliders(true);
                SwitchColour();
                CheckSideCollisions();
                break;
            case Dimension.TOP:
                // Enable all the TOP BoxColliders and disenable all the side ones
                scaler.SwitchColliders(false);
                SwitchColour();
                CheckTopCollisions();
                break;

        }
    }
    /// <summary>
    /// Forces him into 2D side view (some older levels levels make things more difficult in 2D top view
    /// </summary>
    public void ForceSideView() {
        // Sets SIDE outright rather than toggling, so ForceSide leaves him in side view whichever
        // view he was in.
        change.Play();
        camTop.enabled = false;
        camSide.enabled = true;
        dimension = Dimension.SIDE;
        scaler.SwitchColliders(true);
        SwitchColour();
        CheckSideCollisions();
    }
}
