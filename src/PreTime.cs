using UnityEngine;
/// <summary>
/// PreTime is responsible for the first part of the game before the real game starts. 
/// Havok is movable by the player (by left-right), although he ins't during the real game.
/// The overall objective of PreTime is to wake up Havok from his 2D slumber by forcing him
/// into a 2D side-view. It is difficult because the game touches on the Time Rewind (in the movement of the
/// pre-Havok) and acts as a realistic analogy between the two things - to survive in a 3D world, you have to
/// learn to switch dimensions! They implicitly tie into one another seamlessly with PreTime being within the world
/// itself. This continuous world transition is its selling point to realism!
/// </summary>
public class PreTime : MonoBehaviour {
    /// <summary>
    /// Must hold a TimeManager component; Start reads it without a null check.
    /// </summary>
    public GameObject timeManager;
    TimeManager tim;
    /// <summary>
    /// If the player forces himself into a 2D side-world, the game starts and the world shifts towards the ponit, instead of the
    /// point towards the block
    /// </summary>
    public bool startTime;
    /// <summary>
    /// This is a simple point to help perspective in pretime. At the end (288) meters along, two stage data is loaded (which isn't actually what Havok will spawn in but
    /// a testament to the capability of the time manager so should be changed). The block of the world is always above the point so that it always appears with the ground
    /// and appears to be the same as the ground in all places!
    /// </summary>
    Transform point;
	// Use this for initialization
	void Start () {
        //time manager is the original script used in the original unity second year project
        tim = timeManager.GetComponent<TimeManager>();
        //point finds me the point called "Point" attached to the time manager, so I can move it!
        point = transform.Find("Point");
	}
	
	// Update is called once per frame
	void Update () {
        //don't allow me to go too far left (it loses all perspective)
	    if(point.transform.position.x<-105)
        point.transform.position = new Vector3(-105, point.transform.position.y, point.transform.position.z);
        //if he has reached the end, load the next stage
	    if (point.transform.position.x > -95)
	        tim.NextStage();
	        
        //allow him left and right(with direction relative to the world)
	    if (Input.GetAxis("Horizontal")>0) {
	        // The first rightward input latches startTime; moving left never clears it.
	        if(!startTime)
	            startTime=true;
               // Moves 1 unit per second at full input, so the 10-unit walk takes at least 10 s.
               point.Translate(Vector3.right*Time.deltaTime); 
	            }
	    else if (Input.GetAxis("Horizontal")<0) {
	        // Translate uses local space by default, so the direction follows the point's own
	        // rotation.
	        point.Translate(Vector3.left * Time.deltaTime);
	        
	    }
	}
}
