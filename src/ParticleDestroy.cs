using UnityEngine;
/// <summary>
/// ParticleDestroy is a general component that is attached to ALL deathparticles. It literally destroys the particles after a few
/// seconds and deletes the game object.
/// </summary>
public class ParticleDestroy : MonoBehaviour {
    /// <summary>
    /// Plays from this object, so the sound stops if the object is destroyed before it ends.
    /// </summary>
    public AudioSource death;
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    //called externally so the gameobject can be destroyed after a few seconds (3 in this instance)
    //plays the havok-being-death swish soundclip
    public void Destroy() {
        death.Play();
        // The 3 s delay matches TimeManager's respawn delay, so the old burst clears as the new
        // player appears.
        Destroy(gameObject, 3f);
        
    }
}
