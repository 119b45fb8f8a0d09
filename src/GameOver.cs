/*
 * Ends the run when the rocket's trigger touches anything not tagged Bonus. It shows an
 * interstitial, saves the best score, reports the score if the player is signed in, plays the
 * crash sound, hides the rocket and stand, shows the game-over panel and fades out level music.
 * Bonus contacts only play a sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour {
    public static bool isGameOver = false;
    public GameObject gameOverPanel;
    public GameObject rocketStand;
    public GameObject bonusParticleSystem;
   public  ParticleSystem destroyParticleSystem;
   public  Renderer rend;
   public  MeshCollider rocketCollider;

    public bool isTrigger;
    public AudioSource audioSource;

   public void FadeOutLevel()
    {
       audioSource = SoundManager.Instance.levelAudioSource;
        float FadeTime = 1.0f;
        StartCoroutine(SoundManager.Instance.FadeOut(audioSource, FadeTime));

    }
    void Start() {
        rend = gameObject.GetComponent<Renderer>();
        rocketCollider = gameObject.GetComponent<MeshCollider>();

    }
    void SetScoreToLeaderboards() {
        if (Social.localUser.authenticated) {
            PlayGamesScript.AddScoreToLeaderboard(GPGSIds.leaderboard_rocket_league, ScoreManager.instance.intScore);
        }
    }

    void OnTriggerEnter(Collider collider) {
        if (collider.tag != "Bonus") {
            isTrigger = true;
            GameOver_Interstitial.Instance.ShowInterstitial();

            ScoreManager.instance.SetScore();
            SetScoreToLeaderboards();
            SoundManager.Instance.AudioRocketTrigger();
            bonusParticleSystem.SetActive(false);
            rocketStand.SetActive(false);
            gameOverPanel.SetActive(true);
            destroyParticleSystem.Play();
            // Hiding and disabling rather than destroying keeps this component running, so Update
            // keeps clearing isStartGame and no further triggers fire.
            rend.enabled = false;
            rocketCollider.enabled = false;
            FadeOutLevel();
            isGameOver = true;
            
        } else {
            SoundManager.Instance.AudioBonus();
        }
    }
    /// <summary>
    /// Clears the flag every frame after a hit; Controller's enterOnce stops the countdown from
    /// setting it again.
    /// </summary>
    void Update() {
        if(isTrigger)
        {
            Controller.isStartGame = false;
        }
      
    }
}
