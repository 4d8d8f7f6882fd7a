using UnityEngine;
/// <summary>
/// MovingPlatform are one of the numerous kinds of platforms in the game. They move from one position to another. 
/// If they are mid-way out of play, they are killer, else they aren't. Similar to the BouncerPlatform but with two terminal
/// states instead of one.
/// </summary>
public class MovingPlatform : MonoBehaviour {
    public Vector3 endP;
    public bool deadly;
    /// <summary>
    /// This is the one-way travel time in seconds; with pingPong a full round trip takes 12 s.
    /// </summary>
    public float time=6;
    // Use this for initialization
    void Start() {
        //the movement
        iTween.MoveTo(gameObject, iTween.Hash("x", endP.x, "y", endP.y, "z", endP.z, "time", time, "easeType", "easeInOutQuad", "loopType", "pingPong"));
	}
	
	// Update is called once per frame
	void Update () {
        //killer platforms are green and safe platforms are yellow
        if (deadly)
            renderer.material.color = Color.green;
        else
            renderer.material.color = Color.yellow;
	}

    /// <summary>
    /// This could be a trigger, but it wasn't obvious what effect it would have in game - which spacial dimension - so I made it
    /// a standard event, which checks for normal colliders instead of trigger colliders
    /// </summary>
    /// <param name="c"></param>
    void OnCollisionStay(Collision c) {

        // Reaches the player by tag rather than through c. Any body touching a deadly platform
        // therefore kills whichever object is tagged Player.
        if (deadly) {
            //kill him, like the bouncer (for consistency)
            GameObject.FindGameObjectWithTag("Player").GetComponent<MeController>().Die();
        }
    }
}
