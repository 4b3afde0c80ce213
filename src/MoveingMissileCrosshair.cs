/*
 * A crosshair that slides each frame toward its target on the plane y = -1. Two seconds after it
 * starts, it spawns a small missile at (0, 80, 0), which turns every frame to face the crosshair.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveingMissileCrosshair : MonoBehaviour {
	public float MoveSpeed;
	GameObject target;
	public GameObject SmallMissile;
	GameObject go;
	IEnumerator Decision;
	// Use this for initialization
	void Start () {
		Decision = Shoot();
		StartCoroutine (Decision);
	}
	
	// Update is called once per frame
	void Update () {

		if (go != null) {
			go .transform.LookAt (gameObject.transform);
		}
		transform.Translate (Vector3.forward * Time.deltaTime * MoveSpeed);
		transform .LookAt (new Vector3 (target.transform.position.x,-1,target .transform.position.z));
	}

	/// <summary>
	/// Called right after Instantiate, before Start and before the first Update, which reads
	/// target.
	/// </summary>
	public void SetTarget(GameObject newTarget){
		target = newTarget;


	}

	public IEnumerator Shoot(){
		yield return new WaitForSeconds (2.0f);
		go = Instantiate (SmallMissile, new Vector3 (0f, 80f, 0f), Quaternion.identity) as GameObject;
		go .transform.LookAt (gameObject.transform);
	}
}
