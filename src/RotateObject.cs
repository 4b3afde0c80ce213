using UnityEngine;

public class RotateObject : MonoBehaviour {

    public float speed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // speed is in degrees per second about the local y axis, independent of frame rate.
        transform.Rotate(0, speed * Time.deltaTime, 0);
	}
}
