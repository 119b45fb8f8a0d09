/*
 * Removes its own GameObject on the first frame its AudioSource is not playing.
 */
using UnityEngine;

public class DestroyAudio : MonoBehaviour {
    private AudioSource audioRef;

    void Awake(){
        audioRef = gameObject.GetComponent<AudioSource>();
    }
    
    void Update () {
	    if(audioRef.isPlaying){
           
        }
        else{
            Destroy(gameObject);
        }
	}
}
