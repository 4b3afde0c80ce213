/*
 * Resolves a projectile's collisions. It explodes on scenery, on dynamite (which it also
 * detonates), and on any car other than its owner's, after damaging that car in the owner's name.
 * Shooters set the owner number through SetPlayer, which they call by SendMessage just after
 * spawning the projectile.
 */
using UnityEngine;

public class BulletHitObject : MonoBehaviour {
    public GameObject hitEffect;
    public float damage;
    public int playerNumber;

    public bool isItExplodeBullet;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Environment" || other.tag=="Ground")
        {
            Explode();
        }

        if (other.tag == "Player1" || other.tag == "Player2" || other.tag == "Player3" || other.tag == "Player4")
        {
            // A bullet owned by player 2 builds "Player2" here, so it passes through its own car.
            if (other.tag != "Player" + playerNumber)
            {
                other.gameObject.GetComponent<PlayerHealth>().takeDamage(damage, playerNumber);
                Explode();
            }
        }
        if (other.tag == "Dynamite")
        {
            other.gameObject.SendMessage("Explode");
            Explode();
        }

    }

    private void Explode()
    {
        GameObject o = Instantiate(this.hitEffect, this.transform.position, Quaternion.identity) as GameObject;

        // Explosive rounds hand the owner on, so the splash damage from the spawned effect is
        // credited to the same player.
        if (this.isItExplodeBullet)
        {
            o.gameObject.GetComponent<ExplosionBullet>().SetPlayer(this.playerNumber);
        }

        Destroy(this.gameObject);
    }

    public void SetPlayer(int player)
    {
        this.playerNumber = player;
    }
}
