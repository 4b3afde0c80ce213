using UnityEngine;

/// <summary>
/// An empty behaviour whose Start and Update do nothing.
/// </summary>
public class DynamiteHitObject : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
