using UnityEngine;
/// <summary>
/// SimpleFollow is a simple camera effect for theThe pre-cut scene
/// </summary>
public class SimpleFollow : MonoBehaviour {
    /// <summary>
    /// Nothing in this class reads target.
    /// </summary>
    public Transform target;
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
	
	
}
