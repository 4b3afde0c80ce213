/*
 * Passes the owner number on to the ExplosionAttack of the explosion zone. Every frame it also
 * mutes or unmutes the explosion sound according to the global effects switch.
 */
using UnityEngine;

public class ExplosionBullet : MonoBehaviour {

    public GameObject explosionZone;
    public AudioSource m_ExploiosnSound;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (GameManager.isOpenFX)
        {
            m_ExploiosnSound.volume = 1;
        }
        else
        {
            m_ExploiosnSound.volume = 0;
        }
	}

    public void SetPlayer(int player)
    {
        this.explosionZone.gameObject.GetComponent<ExplosionAttack>().SetPlayer(player);
    }
}
