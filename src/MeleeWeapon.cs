using UnityEngine;

/// <summary>
/// Damages anything tagged "Player" that stays in contact, at most once per cooldown.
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
        // The damage is sent by message, so no owner is passed along with it.
        hit.SendMessage("takeDamage", damage);
        Instantiate(hitEffect, transform.position, Quaternion.identity);
    }

    void OnTriggerStay(Collider other)
    {
        if(other.tag=="Player"&& cooldownTimer <= 0)
        {
            hit = other.gameObject;
            HitObject();
            // Resetting the cooldown limits repeated hits from a single long contact.
            cooldownTimer = cooldownTime;
        }
    }
}
