/*
 * Launches missiles at players near it. Update counts down a cooldown only while the round is
 * playing. When a player stays in the trigger after the cooldown ends, a great missile is spawned
 * and the hole opens. That missile later calls back ShootSmallMissile, which runs a volley placing
 * a moving crosshair on each player within shootRange, and CloseTheHole.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GreatMissileManager : MonoBehaviour {
	public GameObject MissileCrosshair, MoveingMissileCrosshair, GreatMissile;
	public Transform ShootGreatMissilePos;
	public GameObject SmallMissile;
	public Transform ShootSmallMissilePos;
	public int randomMissileQuantity;
	public GameObject[] randomMissileCrosshair;
	public float shootRange;
	public float CoolingTime,CoolingTimer;
	public bool canShoot;
	/// <summary>
	/// Looked up once by tag in Start, so the players must already exist by then. A missing tag
	/// leaves the field null, and that player is skipped.
	/// </summary>
	GameObject Player1, Player2, Player3, Player4;
	GameObject Player1T, Player2T, Player3T, Player4T;
	float dist1, dist2, dist3, dist4;
	public Animator MissileHole;
	public AudioSource Aud_LockOn;
	public AudioSource Aud_Door;

	/// <summary>
	/// Holds the current volley coroutine so a new volley can stop the one before it.
	/// </summary>
	IEnumerator Decision;
	// Use this for initialization
	void Start () {
		// Starts as a placeholder so Decision is never null when StopCoroutine receives it.
		Decision = PlaceholderVolley();
		Player1 = GameObject.FindWithTag ("Player1");
		Player2 = GameObject.FindWithTag ("Player2");
		Player3 = GameObject.FindWithTag ("Player3");
		Player4 = GameObject.FindWithTag ("Player4");
		randomMissileCrosshair = new GameObject[randomMissileQuantity];
	}
	
	// Update is called once per frame
	void Update () {
		if (StartAndEnd .isPlaying) {
			
			if (!canShoot) {
				CoolingTimer -= Time.deltaTime;
				if(CoolingTimer <= 0)
					canShoot = true;	
			}
		}
	}

	public void OnTriggerStay(Collider other){
		if (other .tag == "Player1"||other .tag =="Player2"||other .tag == "Player3"||other .tag == "Player4") {
			if (canShoot) {
				// Resetting the timer starts the cooldown, which Update counts down to re-enable
				// canShoot.
				CoolingTimer = CoolingTime;
				canShoot = false;
				ShootGreatMissile ();
			}
		}
	}

	public void ShootGreatMissile(){

		PlayDoorLockOn ();
		MissileHole .Play ("Open");
		var go = Instantiate (GreatMissile, ShootGreatMissilePos.position, Quaternion.identity) as GameObject;
		go .GetComponent<GreatMissile> ().SetGreatMissileManager (gameObject);
	}

	public void ShootSmallMissile(){
		StopCoroutine (Decision);
		Decision = SmallMissileVolley();
		StartCoroutine (Decision);
	}

	public IEnumerator SmallMissileVolley(){

		// A 0.1 second delay comes before the lock-on sound and the crosshairs.
		yield return new	 WaitForSeconds(0.1f);
		PlayDoorLockOn ();
		if (Player1 != null) {
			dist1 = Vector3.Distance (Player1.gameObject.transform.position, transform.position);
			if (dist1 <= shootRange) {
				// Distances are measured from the manager itself. Each crosshair starts at (0, -1,
				// 0) and then follows its player.
				Player1T = Instantiate (MoveingMissileCrosshair, new Vector3 (0f, -1f, 0f), Quaternion.identity) as GameObject;
				Player1T.GetComponent<MoveingMissileCrosshair> ().SetTarget (Player1); 
			}
		}
		if (Player2 != null) {
			dist2 = Vector3.Distance (Player2.gameObject.transform.position, transform.position);
			if (dist2 <= shootRange) {
				Player2T = Instantiate (MoveingMissileCrosshair, new Vector3 (0f, -1f, 0f), Quaternion.identity) as GameObject;
				Player2T.GetComponent<MoveingMissileCrosshair> ().SetTarget (Player2); 
			}

		}
		if (Player3 != null) {
			dist3 = Vector3.Distance (Player3.gameObject.transform.position, transform.position);
			if (dist3 <= shootRange) {
				Player3T = Instantiate (MoveingMissileCrosshair, new Vector3 (0f, -1f, 0f), Quaternion.identity) as GameObject;
				Player3T.GetComponent<MoveingMissileCrosshair> ().SetTarget (Player3); 
			}

		}
		if (Player4 != null) {
			dist4 = Vector3.Distance (Player4.gameObject.transform.position, transform.position);
			if (dist4 <= shootRange) {
				Player4T = Instantiate (MoveingMissileCrosshair, new Vector3 (0f, -1f, 0f), Quaternion.identity) as GameObject;
				Player4T.GetComponent<MoveingMissileCrosshair> ().SetTarget (Player4); 
			}

		}
	}

	public IEnumerator PlaceholderVolley(){
		yield return new	 WaitForSeconds(0.1f);
	}
	public void CloseTheHole(){
		PlayDoorSound ();
		MissileHole .Play ("Colse");
			
	}

	void PlayDoorSound()
	{
		if(GameManager.isOpenFX)
			Aud_Door.Play ();
	}
	void PlayDoorLockOn()
	{
		if(GameManager.isOpenFX)
			Aud_LockOn.Play ();
	}
}
