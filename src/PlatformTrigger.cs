using UnityEngine;
/// <summary>
/// PlatformTrigger and enumerator were the name of the skeletons of the platforms and a struct to 
/// hold all the data. They weren't used. PlatformTrigger should be deleted
/// </summary>
public class PlatformTrigger : MonoBehaviour {
    
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    
    
	
}
