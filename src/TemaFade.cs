using UnityEngine;
using System.Collections;
/// <summary>
/// TemaFade is attached to the SoundManager. The Sound manager is responsible for all the Sounds that persist between levels.
/// They require the SoundManager to function properly that doesn't put in a new manager for each world, or create any double ups.
/// 
/// One of the sounds, the main tema, is smoothly faded when TemaFade is called externally, also removing the dialogue cuts.
/// </summary>
public class TemaFade : MonoBehaviour {
    public AudioClip temaShort;
    public AudioClip temaLong;
    AudioSource audioSource;
    /// <summary>
    /// used for a seamless fade to the next track
    /// </summary>
    bool lowerVolume;
    bool raiseVolume;
	// Use this for initialization
	void Start () {
        audioSource = GetComponent<AudioSource>();
 
	}
	
	// Update is called once per frame
	void Update () {
	    if (lowerVolume) {
	        // At 1 per second, a fade from full volume takes about 1 s.
	        audioSource.volume -= 1 * Time.deltaTime;
            // AudioSource clamps volume to the range 0–1, so these exact comparisons become true
            // once it hits a bound.
            if(audioSource.volume==0)
                lowerVolume=false;
	    }
	    if (raiseVolume) {
	        audioSource.volume += 1 * Time.deltaTime;
            if(audioSource.volume==1)
                raiseVolume=false;
	    }
	}
    //Externally called to start the switch - is delayed after tema is faded (by 2 seconds)
    public void SwitchSoundClip() {
        StartCoroutine(Fade());
    }
    IEnumerator Fade() {
        //obviously, after this event is called, lower the volume, and start the new clip
        lowerVolume = true;
        // The 2 s wait is longer than the roughly 1 s fade-out, so the new clip starts while
        // silent.
        yield return new WaitForSeconds(2);
        audioSource.clip = temaLong;
        audioSource.loop = true;
        audioSource.Play();
        raiseVolume = true;
    }
}
