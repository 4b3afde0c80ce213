using UnityEngine;

/// <summary>
/// A mine that damages the first "Player" to enter it and then removes itself.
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
        if (other.tag == "Player")
        {
            other.SendMessage("takeDamage", damage);
            this.Explode();
        }
      
    }


    private void Explode()
    {
        Instantiate(hitEffect, transform.position, Quaternion.identity);
        Destroy(this.gameObject);
    }
}
