using UnityEngine;

/// <summary>
/// Damages any car (tagged Player1 to Player4) that stays in contact, at most once per cooldown.
/// </summary>
public class MeleeWeapon : MonoBehaviour {
    public GameObject hitEffect;
    public float damage;
    public float cooldownTime;
    private float cooldownTimer;
    private  GameObject hit;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (cooldownTimer > 0)
        {
            cooldownTimer -= Time.deltaTime;
        }
	}


    void HitObject()
    {
        // Owner 0 is no player, so no one is credited with the kill.
        hit.GetComponent<PlayerHealth>().takeDamage(damage, 0);
        Instantiate(hitEffect, transform.position, Quaternion.identity);
    }

    void OnTriggerStay(Collider other)
    {
        if((other.tag == "Player1" || other.tag == "Player2" || other.tag == "Player3" || other.tag == "Player4")&& cooldownTimer <= 0)
        {
            hit = other.gameObject;
            HitObject();
            // Resetting the cooldown limits repeated hits from a single long contact.
            cooldownTimer = cooldownTime;
        }
    }
}
