using UnityEngine;

/// <summary>
/// Launches a grenade forward once when it spawns.
/// </summary>
public class GrenadeMove : MonoBehaviour {

    public float thrust;

    // Use this for initialization
    void Start()
    {
        // The force is applied twice in the same frame, which doubles the impulse to twice thrust.
        GetComponent<Rigidbody>().AddForce(transform.forward * thrust);
        GetComponent<Rigidbody>().AddForce(transform.forward * thrust);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
