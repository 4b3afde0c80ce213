/*
 * A missile that climbs at moveSpeed until y reaches stopPoint (status 0), then hovers until
 * stopTime runs out (status 1), then climbs at flySpeed (status 2). At startUpPoint it asks its
 * manager for a small-missile volley, closes the hole and destroys itself. Touching any player
 * object makes it explode early instead.
 */
using UnityEngine;


public class GreatMissile : MonoBehaviour {
	public int status;
	public float moveSpeed;
	public float flySpeed;
	public float stopTime;
	public float stopPoint;
	public float startUpPoint;
	public GameObject hitEffect;
	public GameObject GreatMissileManager;
	public AudioSource Aud_shoot;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (status == 0) {

			gameObject.transform.position += new Vector3 (0f,moveSpeed*Time.deltaTime,0f);
			if (transform .position.y >= stopPoint) {
				status = 1;
			}
		} 
		else if (status == 1) {
			stopTime -= Time.deltaTime;
			if (stopTime <= 0f) {
				PlayShootSound ();
				status = 2;
			}
		} 
		else if (status == 2) {
			gameObject.transform.position += new Vector3 (0f,flySpeed*Time.deltaTime,0f);
			if (transform .position.y >= startUpPoint) {
				// The volley coroutine is started on the manager, so destroying this object on the
				// next line does not stop it.
				GreatMissileManager .GetComponent<GreatMissileManager> ().ShootSmallMissile ();
				GreatMissileManager .GetComponent<GreatMissileManager> ().CloseTheHole ();
				Destroy (gameObject);
			}
		}
	}

	void OnTriggerEnter(Collider other){
		if (other .tag == "Player1"||other .tag =="Player2"||other .tag == "Player3"||other .tag == "Player4") {
			Explode ();
		}
	}

	void Explode(){
		var go = Instantiate (hitEffect, transform.position, Quaternion.identity) as GameObject;
		go.gameObject.GetComponent<ExplosionBullet> ().SetPlayer (0);
		GreatMissileManager .GetComponent<GreatMissileManager> ().CloseTheHole ();
		Destroy (gameObject);
	}

	void startUp(){


	}
	/// <summary>
	/// Must be called right after Instantiate, since both endings use the manager.
	/// </summary>
	public void SetGreatMissileManager(GameObject manager){
		GreatMissileManager = manager;
	}

	void PlayShootSound()
	{
		if(GameManager.isOpenFX)
			Aud_shoot.Play ();
	}

}
