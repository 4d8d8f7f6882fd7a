using UnityEngine;

/// <summary>
/// CameraFollow co ordinates the view from the cameras. The camera is changed based on a change in dimension 
/// (which inturn, sets the right direction for Havok to be facing). The camera will follow Havok as he moves in 
/// the 2D side view but will stay still if he is in the 2D top down view.
/// 
/// The CameraFollow relies on the camera tag being switched based on the orientation of the camera. Pretty simple
/// </summary>
public class CameraFollow : MonoBehaviour {
	public Transform top;
	public Transform side;
	// Use this for initialization
	void Start () {
        // Assumes exactly one object carries each of the "top" and "side" tags; if one is missing,
        // FindGameObjectWithTag returns null and Start throws.
        top = GameObject.FindGameObjectWithTag("top").transform;
        side = GameObject.FindGameObjectWithTag("side").transform;
	}
	
	// Update is called once per frame
	void Update () {
        // The pseudo-top-down view needs to move forward with the player, so the relationship stays the same
        top.transform.position = new Vector3(transform.position.x ,transform.position.y + 10, transform.position.z);
        // Once the finale starts, Magic tweens the side camera, so following stops here to avoid
        // fighting the tween every frame.
        if (!GetComponent<MeController>().showTime)
            side.transform.position = new Vector3(transform.position.x, transform.position.y, side.transform.position.z);
	}
}
