using UnityEngine;
/// <summary>
/// ForceSide (trigger) forces the user into 2D side view.
/// 
/// Put this trigger infront of a 2D side area within a region of 2D top down only to prevent the combination of
/// both in ther same place (can't be done!).
/// </summary>
public class ForceSide : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Fires once when something enters, and it assumes that body has a MeController. Clearing
    /// canSide first keeps E from switching back to top view.
    /// </summary>
    void OnTriggerEnter(Collider c) {
        c.GetComponent<MeController>().canSide=false;
        c.GetComponent<MeController>().ForceSideView();
    }
}
