/*
 * Runs a grenade's fuse. It explodes when its timer runs out, when it hits another player's car or
 * dynamite, or when it has nearly stopped moving between two periodic checks. Every explosion
 * spawns hitEffect, which must carry an ExplosionBullet to receive the owner.
 */
using UnityEngine;

public class Grenade : MonoBehaviour {

    public GameObject hitEffect;
    public float timer;
    public int player;
    public float DisTime;
    private float DisTimer;
    public float MinDis;

    private Vector3 thisPos;
    private Vector3 PreviousPos;
	// Use this for initialization
	void Start () {
        thisPos = transform.position;
        DisTimer = DisTime;
	}
	
	// Update is called once per frame
	void Update () {
        timer -= Time.deltaTime;
        if (timer <= 0)
        {
            Explode();
        }

        // Every DisTime seconds, CheckDis compares the current position with the one from the
        // previous check; on the first check that is the spawn point.
        DisTimer -= Time.deltaTime;
        if (DisTimer <= 0)
        {
            CheckDis();
            DisTimer = DisTime;
        }
	}


    void OnTriggerEnter(Collider other)
    {

        if (other.tag == "Player1" || other.tag == "Player2" || other.tag == "Player3" || other.tag == "Player4")
        {
            if (other.tag != "Player" + player)
            {
                this.Explode();
            }
        }
       else if (other.tag == "Dynamite")
        {
            other.gameObject.SendMessage("Explode");
            this.Explode();
        }

    }

    private void Explode()
    {
        GameObject o = Instantiate(this.hitEffect, this.transform.position, Quaternion.identity) as GameObject ;
        o.gameObject.GetComponent<ExplosionBullet>().SetPlayer(this.player);

        Destroy(this.gameObject);
    }

    public void SetPlayer(int player)
    {
        this.player = player;
    }

    public void CheckDis()
    {
        PreviousPos = thisPos;
        thisPos = transform.position;

        float dist = Vector3.Distance(PreviousPos, thisPos);
        // For example, with MinDis 0.1, a grenade that moved only 0.05 since the last check counts
        // as at rest and goes off.
        if (dist <= MinDis)
        {
            Explode();
        }
    }

}
