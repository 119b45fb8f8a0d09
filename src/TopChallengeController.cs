/*
 * Spawns obstacles and bonuses as children at a spawn point and moves them toward positive z each
 * physics step while play is active, destroying any that reach z 30. Speed, spawn rate and index
 * range are copied each step from Controller's statics, so changes there apply here at once.
 */
using UnityEngine;

public class TopChallengeController : MonoBehaviour {
    public GameObject bonus;
    public int maxRangeInt;
    public float scrollSpeed = 5f;
    public GameObject[] challenges;
    public float frequency = 0.5f;
    private float counter = 0;
    public Transform challengesSpawnPoint;
    private bool isGameOver = false;


    // Use this for initialization
    void Start() {
        GenerateRandomChallenge();

    }

    void FixedUpdate() {
        maxRangeInt = Controller.maxRange;
        scrollSpeed = Controller.newScrollSpeed;
        frequency = Controller.newFrequency;
        if (Controller.isStartGame == true) {
            if (isGameOver) {
                return;
            }
            // counter resets to 1 on each spawn and drains by deltaTime times frequency, so spawns
            // come every 1/frequency seconds: 0.5 gives about 2 s and 0.6 about 1.67 s.
            if (counter <= 0) {
                GenerateRandomChallenge();
                GenerateRandomBonus();
            } else {
                counter -= Time.deltaTime * frequency;
            }

            foreach (Transform child in transform) {
                GameObject currentChallenge = child.gameObject;
                ScrollChallenge(currentChallenge);
                if (currentChallenge.transform.position.z >= 30) {
                    Destroy(currentChallenge);
                }
            }
        }
    }

    void ScrollChallenge(GameObject currentChallenge) {
        // Vector3.back is (0, 0, -1), so subtracting it moves objects toward +z.
        currentChallenge.transform.position -= Vector3.back * scrollSpeed * Time.deltaTime;
    }

    void GenerateRandomChallenge() {
        // The int Range excludes its maximum, so challenges needs at least Controller.maxRange
        // entries, up to 82 after 150 s.
        GameObject challenge = Instantiate(challenges[Random.Range(0, Controller.maxRange)], challengesSpawnPoint.position, Quaternion.identity);
        challenge.transform.parent = this.transform;
        challenge.transform.rotation = challengesSpawnPoint.rotation;
        counter = 1;
    }

    void GenerateRandomBonus() {
        GameObject bonusObj = Instantiate(bonus, challengesSpawnPoint.position, Quaternion.identity);
        bonusObj.transform.parent = this.transform;
        // The bonus is parented first, then placed at world x -0.1, z 3 and a random height of 3
        // to 12.
        bonusObj.transform.position = new Vector3(-0.1f, Random.Range(3f, 12f), 3f);
        counter = 1;
    }
    public void GameOver() {
        isGameOver = true;
    }
}
