using UnityEngine;

public class Rotation : MonoBehaviour {
    public float speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Rotates speed degrees per second about the local y axis.
        transform.Rotate(Vector3.up * Time.deltaTime *speed);
    }
}
