/*
 * Runs one play session. Update drives a countdown that sets the static isStartGame flag once.
 * After that, elapsed-time counters widen the obstacle index range and, on timed frames, recolour
 * the two materials and raise scroll speed and spawn frequency. The static fields are shared
 * state: RocketController, ScoreManager and TopChallengeController read them, and GameOver clears
 * isStartGame. The three toggles keep exactly one of high, medium and low true.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Controller : MonoBehaviour {
    /*************Images**********/
    [Header("Images")]
    public GameObject hImage;
    public GameObject mImage;
    public GameObject lImage;
 /*************Buttons**********/
    [Header("Buttons")]
    public Toggle hToggle;
    public Toggle mToggle;
    public Toggle lToggle;

    public Button restartButton;
    public Button menuButton;
 /*************Bool**********/
    public static bool medium = true;
    [Header("Bool")]
    public static bool high;
    public static bool low;
 /*************Materials**********/
    [Header("Materials")]
    public Material colorOne;
    public Material colorTwo;

    /*************Others**********/
    [Header("Others")]
    public static Color randomColorOne;
    public static Color randomColorTwo;
    public static float newScrollSpeed;
    public static float newFrequency;

    public Text countdownCanvasText;
    public GameObject countDownCanvas;
    /// <summary>
    /// Starts at 4 so the truncated display reads 3, 2, 1; play begins on the frame the timer drops
    /// below 1.
    /// </summary>
    private float countdownTimer = 4;
    public static bool isStartGame;
    /// <summary>
    /// Lets CountDownTimer set isStartGame only once, so after GameOver clears the flag the
    /// still-running countdown cannot restart play.
    /// </summary>
    public bool enterOnce = true;

    public int levelTime;
    public int secondTime;
    public int thirdTime;

    public static int maxRange = 36;

    public bool secTimeBool;
    float time;
    float secTime;

    public bool thrTimeBool;
    float thrTime;

    public GameObject gravityPanel;

 

    /// <summary>
    /// ChangeMaterialColor must run before ChangeToggleButtonColors, which copies the
    /// randomColorOne it picks.
    /// </summary>
    void Start() {
        Application.targetFrameRate = 60;
        MainMenu_Banner.Instance.HideBanner();
      
       gravityPanel.SetActive(false);

       SetInitialValues();
        MediumToogle();
        ChangeMaterialColor();
        ChangeToggleButtonColors();
    }

    public void ShowGravityPanel()
    {
        gravityPanel.SetActive(true);
      
    }
    public void HideGravityPanel()
    {
        gravityPanel.SetActive(false);
    }
 
    public void LevelTimeGenerate()
    {
        time += Time.deltaTime;
        levelTime = ((int)time);
    }
    /// <summary>
    /// Raises secTimeBool every 10 whole seconds of play and restarts the count; for example, at
    /// secTime 10.02 the truncated value is 10.
    /// </summary>
    public void SecondTimeGenerate()
    {
        secTime += Time.deltaTime;
        secondTime = ((int)secTime);
        if(secondTime==10)
        {
            secTime = 0;
            secTimeBool = true;
        }
    }
    public void ThirdTimeGenerate()
    {
        thrTime += Time.deltaTime;
        thirdTime = ((int)secTime);
        if (thirdTime == 5)
        {
            thrTime = 0;
            thrTimeBool = true;
        }
    }

    /// <summary>
    /// Exact matches on levelTime hold for every frame of that whole second, so each assignment
    /// repeats harmlessly; the range grows 36, 46, 57, 82 at 50, 100 and 150 s.
    /// </summary>
    public void RangeGenerate()
    {
        if(levelTime==50)
        {
            maxRange = 46;
        }
        if (levelTime == 100)
        {
            maxRange = 57;
        }
        if (levelTime == 150)
        {
            maxRange = 82;
        }

    }

    /// <summary>
    /// These statics outlive scene loads, so without this reset a restart would keep the last run's
    /// speed, frequency and range.
    /// </summary>
    void SetInitialValues() {
        newScrollSpeed = 5;
        newFrequency = 0.5f;
        maxRange = 36;
    }

    public void RestartButton() {
        SoundManager.Instance.AudioMenuSelect();
        LO_LoadingScreen.LoadScene("Main");
    }

    public void MenuButton() {
        SoundManager.Instance.AudioMenuSelect();
        LO_LoadingScreen.LoadScene("MainMenu");
    }

    /// <summary>
    /// Acts only when the medium toggle is not already chosen. Making the chosen toggle
    /// non-interactable marks it, and its disabledColor shows it in the current random colour.
    /// </summary>
    public void MediumToogle() {
        if (mToggle.interactable) {
            mToggle.interactable = false;
            hToggle.interactable = true;
            lToggle.interactable = true;

            mImage.gameObject.SetActive(true);
            hImage.gameObject.SetActive(false);
            lImage.gameObject.SetActive(false);
            high = false;
            medium = true;
            low = false;
        }
    }

    public void HighToogle() {
        if (hToggle.interactable) {
            mToggle.interactable = true;
            hToggle.interactable = false;
            lToggle.interactable = true;

            mImage.gameObject.SetActive(false);
            hImage.gameObject.SetActive(true);
            lImage.gameObject.SetActive(false);
            high = true;
            medium = false;
            low = false;
        }
    }

    public void LowToogle() {
        if (lToggle.interactable) {
            mToggle.interactable = true;
            hToggle.interactable = true;
            lToggle.interactable = false;

            mImage.gameObject.SetActive(false);
            hImage.gameObject.SetActive(false);
            lImage.gameObject.SetActive(true);
            high = false;
            medium = false;
            low = true;
        }
    }

    /// <summary>
    /// Runs every frame. After play starts the timer is held at 0, so each later frame re-hides the
    /// canvas. For example, the display shows 3 at 3.98 and 1 at 1.5, and the countdown ends below
    /// 1.
    /// </summary>
    public void CountDownTimer() {
        countdownTimer -= Time.deltaTime;
        countdownCanvasText.text = ((int)countdownTimer).ToString();

        if (countdownTimer < 1) {
            countDownCanvas.SetActive(false);
            if (enterOnce) {
                isStartGame = true;
            }
            countdownTimer = 0;
            enterOnce = false;
        }
    }

    /// <summary>
    /// ColorBlock is a struct, so each block is copied, edited and assigned back for the change to
    /// reach the control.
    /// </summary>
    void ChangeToggleButtonColors() {
        var hToggleColors = hToggle.colors;
        hToggleColors.disabledColor = randomColorOne;
        hToggle.colors = hToggleColors;

        var mToggleColors = mToggle.colors;
        mToggleColors.disabledColor = randomColorOne;
        mToggle.colors = mToggleColors;

        var lToggleColors = lToggle.colors;
        lToggleColors.disabledColor = randomColorOne;
        lToggle.colors = lToggleColors;

        var restartButtonColors = restartButton.colors;
        restartButtonColors.highlightedColor = randomColorOne;
        restartButtonColors.pressedColor = randomColorOne;
        restartButton.colors = restartButtonColors;

        var menuButtonColors = menuButton.colors;
        menuButtonColors.highlightedColor = randomColorOne;
        menuButtonColors.pressedColor = randomColorOne;
        menuButton.colors = menuButtonColors;
    }

    /// <summary>
    /// Called every frame, even before play. Each flag is consumed only on a frame where levelTime
    /// is a multiple of 25 or 50. A secTimeBool raised at 10 s waits until 25 s to recolour, and at
    /// 50 s speed goes from 5 to 6 and frequency from 0.5 to 0.6.
    /// </summary>
    public void ChangeDifficulty() {
        if ((levelTime % 25) == 0 && secTimeBool == true) {
           ChangeMaterialColor();
            ChangeToggleButtonColors();
            secTimeBool = false;
        }

        if ((levelTime % 50) == 0 && thrTimeBool == true) {
            newScrollSpeed++;
            newFrequency += 0.1f;
            thrTimeBool = false;
        }

    }

    void ChangeMaterialColor() {
        randomColorOne = RandomColorGenerator();
        randomColorTwo = RandomColorGenerator();
        colorOne.color = randomColorOne;
        colorTwo.color = randomColorTwo;
       
    }

    /// <summary>
    /// Each channel is uniform in 0..1 with alpha 1, converted implicitly from Color to Color32.
    /// </summary>
    public Color32 RandomColorGenerator() {
        return new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));
    }

    /// <summary>
    /// isStartGame turns true inside CountDownTimer, so the timers start counting on the following
    /// frame; the gravity panel is visible only while play is active.
    /// </summary>
    void Update() {
          if(isStartGame==true)
        {

            LevelTimeGenerate();
            SecondTimeGenerate();
            ThirdTimeGenerate();

            RangeGenerate();

            ShowGravityPanel();
        }
        else
        {
            HideGravityPanel();
        }
      
        ChangeDifficulty();
        CountDownTimer();
    }
}
