using UnityEngine;

/// <summary>
/// Counts down and then sends Explode to components on this object.
/// </summary>
public class ExplodeObjectByTime : MonoBehaviour {
    public float timer;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        timer -= Time.deltaTime;
        if (timer <= 0)
        {
            // The message is sent on every frame once the timer reaches zero, for as long as the
            // object exists.
            this.gameObject.SendMessage("Explode");
        }
	}
}
