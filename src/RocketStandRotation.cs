using UnityEngine;

public class RocketStandRotation : MonoBehaviour {
    public float speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Rotates speed degrees per second about the local z axis.
        transform.Rotate(Vector3.forward * Time.deltaTime * speed);
    }
}
