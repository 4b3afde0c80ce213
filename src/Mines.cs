using UnityEngine;

/// <summary>
/// A mine that damages the first car (tagged Player1 to Player4) to enter it and then removes itself.
/// </summary>
public class Mines : MonoBehaviour {

    public GameObject hitEffect;
    public float damage;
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
            other.gameObject.GetComponent<PlayerHealth>().takeDamage(damage, 0);
            this.Explode();
        }
      
    }


    private void Explode()
    {
        Instantiate(hitEffect, transform.position, Quaternion.identity);
        Destroy(this.gameObject);
    }
}
