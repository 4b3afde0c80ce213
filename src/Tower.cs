/*
 * A tower that tracks up to four players inside its trigger, one slot per tag, and fires one
 * bullet toward each tracked player every attackCooldownTime seconds. Entering the trigger fills a
 * slot, and leaving clears it.
 */
using UnityEngine;

public class Tower : MonoBehaviour {
	public GameObject[] player;
	public float attackCooldownTime;
	public float attackCooldownTimer;
	public GameObject bullet;
	public Transform shootingPosition;
	// Use this for initialization
	void Start () {
		// Replaces any array set in the Inspector, so all four slots start empty.
		player = new GameObject [4];

	}
	
	// Update is called once per frame
	void Update () {
		attackCooldownTimer -= Time.deltaTime;
		// Firing happens only when the timer runs out, so a player who enters mid-cooldown waits
		// for the next volley.
		if (attackCooldownTimer <= 0) {
			for (int i = 0; i <= 3; i++) {
				if (player [i] != null) {
					Shoot (player[i]);
				}
 			}
			attackCooldownTimer = attackCooldownTime;
		}
	}

	public void OnTriggerEnter(Collider other){
		if (other.tag == "Player1") {
			player [0] = other.gameObject;
		}
		if (other.tag == "Player2") {
			player [1] = other.gameObject;
		}
		if (other.tag == "Player3") {
			player [2] = other.gameObject;
		}
		if (other.tag == "Player4") {
			player [3] = other.gameObject;
		}
	}

	public void OnTriggerExit(Collider other){
		if (other.tag == "Player1") {
			player [0] = null;
		}
		if (other.tag == "Player2") {
			player [1] =null;
		}
		if (other.tag == "Player3") {
			player [2] =null;
		}
		if (other.tag == "Player4") {
			player [3] =null;
		}
	}
	private void Shoot(GameObject target){
		var go = Instantiate (bullet, shootingPosition.position, Quaternion.identity) as GameObject;
		go.gameObject.transform.LookAt (target.gameObject.transform);
	}
}
