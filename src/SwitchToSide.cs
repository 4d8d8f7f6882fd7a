using UnityEngine;
/// <summary>
/// SwitchToSide is an obsolete trigger for deleting. Because code moved on in other places, this trigger did not get updated. Can be deleted 
/// with no adverse effects.
/// </summary>
public class SwitchToSide : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider c) {
        if (c.tag != "Player")
            return;
        // Destroy takes effect at the end of the frame, so the following line still runs.
        Destroy(gameObject);
        // This is a toggle, so it may switch the player into top view as well as side view.
        GameObject.FindGameObjectWithTag("Player").GetComponent<MeController>().SwitchDimension();
    }
}
