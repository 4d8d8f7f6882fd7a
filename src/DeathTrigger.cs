using UnityEngine;
/// <summary>
/// DeathTrigger is attached to anything in the middle of the map. It checks for any collisions with 
/// the player. If the player is in 2D top down view and collides with this trigger, it will kill him and respawn
/// at his last level spawn point.
/// 
/// All level checkpoints (Triggers) gives him a new spawn point to spawn from.
/// </summary>
public class DeathTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        
	}
    void OnTriggerEnter(Collider c) {
        // Only the player is killed; any other body entering the trigger is ignored.
        if (c.tag == "Player")
            c.GetComponent<MeController>().Die();
    }
}
