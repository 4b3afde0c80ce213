using UnityEngine;

public class DoorSwitch : MonoBehaviour {
	public bool isOpen;
	public Animator anima;
	// Use this for initialization
	void Start () {
		anima = gameObject.GetComponent<Animator> ();
			}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Flips the door state and plays the matching animator state, so each call toggles it. The
	/// state names must match the Animator.
	/// </summary>
	public void switchx(){
		isOpen = !isOpen;
		if (isOpen) {
			anima.Play ("Open");
		} else {
			anima.Play ("Colse");
		}
	}


}
