using UnityEngine;
/// <summary>
/// Scaler is attached to all of the level names. When attached to a level, this script enables or disables
/// all colliders on the platforms and solids (when the enum dimension is changed).
/// </summary>
public class Scaler : MonoBehaviour {

	// Use this for initialization
    public BoxCollider[] colliders;
	/// <summary>
	/// Collected once at start; BoxColliders added to the level later are never resized.
	/// </summary>
	void Start () {
        //the object tag contains all the colliders in the world, and their components
      colliders = transform.GetComponentsInChildren<BoxCollider>();
    }

	// Update is called once per frame
	void Update () {
	
	}
    // side = true: dims are changed to the "off-side", else they are back to normal (scaled back to (x=100,y=1,z=1)so they are invincible in other dimensions
    public void SwitchColliders(bool side) {
        // Side (true): 100 deep in z, 1 high, centred at 0. Top: 1 deep, 100 high, centred at
        // y −49.5, so the box spans roughly 0.5 down to −99.5 when the original centre and scale
        // are 1.
        foreach (BoxCollider bc in colliders)
        {
            //Don't do anything with the triggers - they are there to affect his behaviour, not the world itself
            if (!bc.isTrigger)
            {
                //update vectors
                Vector3 v = bc.size;
                Vector3 c = bc.center;
                // z and y always take opposite sizes, so only one axis is stretched at a time.
                v.z = side ? 100 : 1;
                v.y = !side ? 100 : 1;
                c.y = !side ? -49.5f : 0;
                //set vectors
                bc.size = v;
                bc.center = c;
            }
        }
    }
}
