using UnityEngine;

/// <summary>
/// Pushes up any car (tagged Player1 to Player4) that enters the trigger.
/// </summary>
public class ExplosionPhysicsForceUp : MonoBehaviour {

    
    public float power;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        

	}

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player1" || other.tag == "Player2" || other.tag == "Player3" || other.tag == "Player4")
        {
            // Velocity is zeroed first, so every launch starts from the same speed whatever the
            // body was doing.
            other.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            other.gameObject.GetComponent<Rigidbody>().AddForce(0, power, 0);
        }
    }
}
