using UnityEngine;
/// <summary>
/// SwitchToD is a trigger that is attached to the Me in PreTime. When Havok touches the "Me", the boxcollider activated, and fades
/// the dialogue into a different track, representing the higher competition and mood of 2D top-down, as well as the change of the world 
/// as the Block splits.
/// </summary>
public class SwitchToD : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // One looping tween bobs the object toward y = 3 over 2 s, to and fro.
        iTween.MoveTo(gameObject, iTween.Hash("x", transform.position.x, "y", 3f, "z", transform.position.z, "time",2, "easeType", "easeInOutQuad", "loopType", "pingPong"));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// These steps run once only, when the player enters, and the object is destroyed at the end of
    /// the call. The Wall child is enabled and detached first so it outlives this object.
    /// </summary>
    void OnTriggerEnter(Collider c) {
        if (c.tag != "Player")
            return;
        GameObject.FindGameObjectWithTag("Player").GetComponent<MeController>().canSide = true;
        // Assumes an object tagged SoundManager that carries a TemaFade component.
        GameObject.FindGameObjectWithTag("SoundManager").GetComponent<TemaFade>().SwitchSoundClip();
        transform.Find("Wall").gameObject.SetActive(true);
        transform.DetachChildren();
        Destroy(gameObject);
    }
}
