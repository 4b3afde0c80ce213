/*
 * Damages cars that enter an explosion's zone, scaling the damage down in distance bands, and
 * chain-detonates any dynamite it touches. Damage is credited to the player set through SetPlayer.
 */
using UnityEngine;

public class ExplosionAttack : MonoBehaviour {
    public float maxDamage;
    public int player;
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
            // Distance is measured from the car's pivot to the explosion centre at the moment of
            // entry. Under 3.5 a car takes full damage, then 75%, 50% and 25% up to 7.5, and 10%
            // beyond that; for example, maxDamage 40 at distance 5 deals 20.
            float dist = Vector3.Distance(other.gameObject.transform.position,this.transform.position);

            if (dist< 3.5f)
            {
                other.gameObject.GetComponent<PlayerHealth>().takeDamage(this.maxDamage,this.player);
            }
            else if (dist >= 3.5f && dist < 4.5f)
            {
                other.gameObject.GetComponent<PlayerHealth>().takeDamage(this.maxDamage * 0.75f, this.player);
            }
            else if (dist >=4.5f && dist < 5.5f)
            {
                other.gameObject.GetComponent<PlayerHealth>().takeDamage(this.maxDamage * 0.5f, this.player);
            }
            else if (dist >= 5.5f && dist < 7.5f)
            {
                other.gameObject.GetComponent<PlayerHealth>().takeDamage(this.maxDamage*0.25f, this.player);
            }
            else if (dist >= 7.5f)
            {
                other.gameObject.GetComponent<PlayerHealth>().takeDamage(this.maxDamage * 0.1f, this.player);
            }
        }
        if (other.tag == "Dynamite")
        {
            other.gameObject.SendMessage("Explode");
        }
    }

    public void SetPlayer(int player)
    {
        this.player = player;
    }
}
