using UnityEngine;

public class AdManager : MonoBehaviour {
    public static AdManager Instance { get; set; }
    public bool internetConnection;

    void Awake() {
        if (Instance == null) {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        // Read again on each menu visit, so the leaderboards button follows the connection.
        Instance.internetConnection = Application.internetReachability != NetworkReachability.NotReachable;
    }
}
