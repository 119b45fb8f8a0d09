/*
 * Moves the rocket along its local z axis each frame while play is active. It moves forward while
 * mouse button 0 is held and back otherwise, by 0.2, 0.1 or 0.05 units per frame for the high,
 * medium or low setting.
 */
using UnityEngine;

public class RocketController : MonoBehaviour {

    private Quaternion target1 = Quaternion.Euler(-85, 0, 0);
    private Quaternion target2 = Quaternion.Euler(-90, 0, 0);
    public ParticleSystem fireParticle;
    public AudioSource audioSource;

    private bool audioStart;

    void Start() {

        audioSource = gameObject.GetComponent<AudioSource>();
        audioSource.volume = 0;
    }

    /// <summary>
    /// Has effect only after Update has seen play start; until then the volume of 0 set in Start
    /// stands.
    /// </summary>
    public void AudioStart() {
        if (audioStart) {
            audioSource.volume = 1;
            SoundManager.Instance.levelAudioSource.volume = 0.8f;
        }
    }

    /// <summary>
    /// Steps are per frame, not scaled by time, so at the 60 fps target the medium setting moves 6
    /// units per second.
    /// </summary>
    void Update() {
        if (Controller.isStartGame == true) {
            audioStart = true;
            if (Controller.medium) {
                if (Input.GetMouseButton(0)) {
                    transform.Translate(0, 0, 0.1f);
                } else {
                    transform.Translate(0, 0, -0.1f);
                }
            }
        }

        if (Controller.isStartGame == true && Controller.high) {
            if (Input.GetMouseButton(0)) {
                transform.Translate(0, 0, 0.2f);
            } else {
                transform.Translate(0, 0, -0.2f);
            }
        }

        if (Controller.isStartGame == true && Controller.low) {
            if (Input.GetMouseButton(0)) {
                transform.Translate(0, 0, 0.05f);
            } else {
                transform.Translate(0, 0, -0.05f);
            }
        }
    }
}
