using UnityEngine;
/// <summary>
/// Platform is the static platform, the simplest of the platforms. Always in one place.
/// </summary>
public class Platform : MonoBehaviour {
    public bool deadly;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        //colour based on safety
        if (deadly)
            renderer.material.color = Color.magenta;
        else
            renderer.material.color = Color.cyan;
	}

    /// <summary>
    /// This could be a trigger, but it wasn't obvious what effect it would have in game - which spacial dimension - so I made it
    /// a standard event, which checks for normal colliders instead of trigger colliders
    /// </summary>
    /// <param name="c"></param>
    void OnCollisionStay(Collision c) {

        // Looks up the player by tag, not through c, so any contact with a deadly platform kills
        // the tagged player.
        if (deadly) {
            //kill him, like the bouncer (for consistency)
            GameObject.FindGameObjectWithTag("Player").GetComponent<MeController>().Die();
        }
    }
}
