using UnityEngine;

/// <summary>
/// Removes this object a set number of seconds after it starts.
/// </summary>
public class DestroyObjectByTime : MonoBehaviour {

    public float timer;
    

	// Use this for initialization
	void Start () {
        Destroy(this.gameObject, timer);
	}
}
