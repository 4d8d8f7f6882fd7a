using UnityEngine;
using System.Collections;
/// <summary>
/// Magic is the final script. Attached to a trigger at the end of a level, it checks for the 
/// onTriggerEnter event and when true shows the credits from the camera's point of view using
/// animations and camera rotations. 
/// 
/// Triggered at the end of world (the end of the game)
/// </summary>
public class Magic : MonoBehaviour {
    MeController mc;
    GameObject player;
    GameObject cam;
    bool startShow;

	// Use this for initialization
	void Start () {
        cam = GameObject.FindGameObjectWithTag("side");
	}
	
	// Update is called once per frame
	void Update () {
	}
    //The underlying start showtime event. Effectively wipes any control controls on gameobjects to stop any more movement
    void OnTriggerEnter(Collider c) {
        // Assumes only the player can enter this trigger; any other collider makes mc null.
        mc = c.GetComponent<MeController>();
        player = GameObject.FindGameObjectWithTag("Player");
        // With isAlive false, MeController.Update skips all input and velocity clamping. With the
        // Rigidbody and capsule gone, nothing can knock the player out of the tweened pose.
        mc.isAlive = false;
        Destroy(player.GetComponent<Rigidbody>());
        Destroy(player.GetComponent<CapsuleCollider>());
        mc.showTime = true;
        //Here comes the overture...
        StartCoroutine(StartMagic());
        
        
    }
    /// <summary>
    /// Runs as a timed chain: a 4 s camera move, a 4 s player roll, then the player and camera
    /// slide to the credits together.
    /// </summary>
    IEnumerator StartMagic() {
        //Field of view changes through perspective change
        cam.camera.orthographic = false;
        

        //Player gets coloured, rotated, 
        player.renderer.material.shader = Shader.Find("Diffuse");
        iTween.ColorTo(player, new Color(0.937f, 0.408f, 0.098f),4.0f);
        //where do you stand, height, angle of camera?
        iTween.RotateTo(cam, iTween.Hash("x", 30, "y", -45, "time", 4.0f, "easeType", "easeInOutQuad"));
        iTween.MoveTo(cam, iTween.Hash("y",15,"z",-15,"time",4.0f,"easeType", "easeInOutQuad"));
        // Waits for the 4 s colour, camera rotation and camera move to finish before the roll
        // starts.
        yield return new WaitForSeconds(4.0f);
        //player rotating 90 is nice because of light direction - adds a nice 3D effect
        iTween.RotateTo(player, iTween.Hash("z", 90, "time", 4.0f, "easeType", "easeInOutQuad"));
        // Matches the 4 s roll so the slide toward the credits starts only after it ends.
        yield return new WaitForSeconds(4.0f);
        //start moving towards the credits!
        iTween.MoveTo(player, iTween.Hash("x", -8, "time", 2.5f, "easeType", "easeInOutQuad"));
        
        //credits movement
        
        iTween.MoveTo(cam, iTween.Hash("x", -120, "time", 4.0f,"easeType", "easeInOutQuad" ));
        
    }

}
