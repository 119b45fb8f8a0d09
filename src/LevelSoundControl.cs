/*
 * At level start, removes every sound child left under the SoundManager, prepares a randomly
 * chosen looping level track and fades it in.
 */
using UnityEngine;

public class LevelSoundControl : MonoBehaviour
{
	public SoundManager soundManager;
	
	public AudioSource audioSource;
	public GameObject audioObject;
	// Use this for initialization
	void Start ()
	{
		soundManager = GameObject.Find ("SoundManager").GetComponent ("SoundManager") as SoundManager;

		// Clearing first removes the menu music before the new track joins the same parent;
		// PlayRandomMusic doesn't start playback, FadeIn does.
		DestroyAllChildren ();
		SoundManager.Instance.PlayRandomMusic();
        FadeInLevel();
	}
	
	public void FadeInLevel(){

        audioSource = SoundManager.Instance.levelAudioSource;
        float FadeTime = 2.0f;
        StartCoroutine(SoundManager.Instance.FadeIn(audioSource, FadeTime));

    }

	public void DestroyAllChildren ()
	{
		foreach (Transform child in soundManager.transform) {
			Destroy (child.gameObject);
		}
	}

}
