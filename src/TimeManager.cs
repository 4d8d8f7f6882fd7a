using UnityEngine;
using System.Collections;
/// <summary>
/// TimeManager is a manager class responsible for many different things including:
/// 
/// 1) Instantiate levels, spawn players and destroy levels,
/// 2) Switch between PreTime and normal time,
/// 3) Respawn the player on death,
/// 4) and start the game.
/// 
/// TimeManager is attached anywhere in the world, althought it is attached to GameController.
/// </summary>
public class TimeManager : MonoBehaviour {
    int stage;
    public GameObject preTime;
    public GameObject me;
    public GameObject world;
    public Vector3 spawnPoint;
	// Use this for initialization
	void Start () {
        // Preloads the prestage, which is results in an instant load
        preTime.SetActive(true);
        world.SetActive(false);
	}

    // Update is called once per frame
    void Update() {
        //also handles the escape key - exit the game
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.Quit();
    }
    //Load the first level of the game - should be called "Level1" but exists here - disables
    //pretime and enables the levels
    public void NextStage() {
        // The stage guard makes this idempotent, since PreTime calls it every frame once past the
        // end point.
        if (stage == 0) {
            preTime.SetActive(false);
            world.SetActive(true);
            // The first player always appears at (−8, 2, 0), whatever spawnPoint holds.
            Instantiate(me, new Vector3(-8, 2, 0), Quaternion.identity);        
            stage = 1;
        }
    }

    /// <summary>
    /// On death (externally called), instantiates a new player at the level spawn. This spawn changes as
    /// the levels progress because of the triggers in the world implementing a spawn change for all levels
    /// with instances of "ReSpawn".
    /// 
    /// Externally called SpawnMe has a delay to allow the particle emitter to play before the new player appears.
    /// </summary>
    public void SpawnMe() {
        // Runs on this manager, so the respawn still happens after the dying player has been
        // destroyed.
        StartCoroutine(SpawnDelay());
    }
    IEnumerator SpawnDelay() {
        // Matches ParticleDestroy's 3 s lifetime for the death burst.
        yield return new WaitForSeconds(3);
        Instantiate(me, spawnPoint, Quaternion.identity);
    }
}
