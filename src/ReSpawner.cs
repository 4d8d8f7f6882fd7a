using UnityEngine;
/// <summary>
/// ReSpawner is a simple trigger that forms part of the checkpoint system. It literally
/// finds the spawn point on a level and gives it to Havok. If Havok dies on a level, he spawns at the
/// spawn point which has the latest checkpoint.
/// </summary>
public class ReSpawner : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Gives the position of this checkpoint to whatever stays in the trigger as its new spawn point.
    /// </summary>
    /// <param name="c"></param>
    void OnTriggerStay(Collider c) {
        // Assumes every body staying in the trigger has a MeController. The checkpoint is
        // overwritten each physics step, so the last one touched wins.
        c.GetComponent<MeController>().spawnPoint = transform.position;
    }
}
