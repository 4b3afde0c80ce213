/*
 * A turret that, every cooldownTime seconds, picks the nearest player and spawns a bullet aimed at
 * it if that player is within shootRange. Start finds up to four players by tag. It records in
 * People the highest player number found, which decides how many distances getTarget compares.
 */
using UnityEngine;

public class GunTower : MonoBehaviour {
	public float cooldownTime,cooldownTimer;
	public GameObject bullet;
	public Transform shootPoint;
	public float shootRange;
	public GameObject target;
	GameObject Player1, Player2, Player3, Player4;
	float dist1, dist2, dist3, dist4;
	/// <summary>
	/// Ranges from 0, when no tag is found, to 4.
	/// </summary>
	private int People;
	public AudioSource Aud_shoot;
	// Use this for initialization
	void Start () {
		Player1 = GameObject.FindWithTag ("Player1");
		Player2 = GameObject.FindWithTag ("Player2");
		Player3 = GameObject.FindWithTag ("Player3");
		Player4 = GameObject.FindWithTag ("Player4");
		// Player1 is the default target, and it is used as is when People is 1.
		target = Player1;
		if (Player1 != null) {
			dist1 = Vector3.Distance (Player1.gameObject.transform.position, transform.position);
			People = 1;
		}
		if (Player2 != null) {
			dist2 = Vector3.Distance (Player2.gameObject.transform.position, transform.position);
			People = 2;
		}
		if (Player3 != null) {
			dist3 = Vector3.Distance (Player3.gameObject.transform.position, transform.position);
			People = 3;
		}
		if (Player4 != null) {
			dist4 = Vector3.Distance (Player4.gameObject.transform.position, transform.position);
			People = 4;
		}

	}

	// Update is called once per frame
	void Update () {
		cooldownTimer -= Time.deltaTime;
		if (cooldownTimer <= 0) {
			getTarget ();

			if (Vector3 .Distance (target .gameObject .transform.position,transform.position)<=shootRange) {
				Shoot ();
			} 
			// The timer resets after every check, whether or not a shot was fired, so a check with
			// the target out of range still waits a full cooldown.
			cooldownTimer = cooldownTime;

		}
	}

	/// <summary>
	/// Each branch needs a strict minimum. On a tie no branch matches and the previous target is
	/// kept. Example with four players: distances 5, 5, 9, 9 leave the target unchanged.
	/// </summary>
	public void getTarget(){
		if (People == 2) {
			dist1 = Vector3.Distance (Player1.gameObject.transform.position, transform.position);
			
			dist2 = Vector3.Distance (Player2.gameObject.transform.position, transform.position);
			if (dist1 < dist2) {
				target = Player1;
			} else if (dist1 > dist2) {
				target = Player2;
			}
		}
		if (People == 3) {
			dist1 = Vector3.Distance (Player1.gameObject.transform.position, transform.position);
			dist2 = Vector3.Distance (Player2.gameObject.transform.position, transform.position);
			dist3 = Vector3.Distance (Player3.gameObject.transform.position, transform.position);

			if (dist1 < dist2 && dist1 < dist3) {
				target = Player1;
			} else if (dist2 < dist1 && dist2 < dist3) {
				target = Player2;
			} else if (dist3 < dist2 && dist3 < dist1) {
				target = Player3;
			}
		}
		if (People == 4) {
			dist1 = Vector3.Distance (Player1.gameObject.transform.position, transform.position);
			dist2 = Vector3.Distance (Player2.gameObject.transform.position, transform.position);
			dist3 = Vector3.Distance (Player3.gameObject.transform.position, transform.position);
			dist4 = Vector3.Distance (Player4.gameObject.transform.position, transform.position);
			if (dist1 < dist2 && dist1 < dist3 && dist1 < dist4) {
				target = Player1;
			} else if (dist2 < dist1 && dist2 < dist3 && dist2 < dist4) {
				target = Player2;
			} else if (dist3 < dist2 && dist3 < dist1 && dist3 < dist4) {
				target = Player3;
			} else if (dist4 < dist2 && dist4 < dist3 && dist4 < dist1) {
				target = Player4;
			}
		}
	}

	public void Shoot(){
		PlayShootSound ();
		var go = Instantiate (bullet, shootPoint.transform.position, Quaternion.identity) as GameObject;
		// Aims 0.5 above the target's pivot. This method only places and turns the bullet.
		Vector3 aim = new Vector3 (target.transform.position.x, target.transform.position.y + 0.5f, target.transform.position.z);
		go.transform.LookAt (aim);

	}

	void PlayShootSound()
	{
		if(GameManager.isOpenFX)
			Aud_shoot.Play ();
	}
}
