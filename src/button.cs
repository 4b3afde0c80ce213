using UnityEngine;

/// <summary>
/// A pressure plate that toggles both doors when a player steps on while it is not already marked
/// occupied.
/// </summary>
public class button : MonoBehaviour {
	public bool isSomeOneOnIt=false;
	public GameObject DoorA,DoorB;
	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider other){
		if (other .tag == "Player1"||other .tag =="Player2"||other .tag == "Player3"||other .tag == "Player4") {
			if (!isSomeOneOnIt) {
				DoorA .SendMessage ("switchx");
				DoorB .SendMessage ("switchx");

			}

		}
	
	}

	/// <summary>
	/// Any non-player collider staying on the plate clears the flag, so the next player entry can
	/// toggle the doors again.
	/// </summary>
	void OnTriggerStay(Collider other){
		if (other .tag == "Player1"||other .tag =="Player2"||other .tag == "Player3"||other .tag == "Player4") {
			isSomeOneOnIt = true;
		}
		else{
			isSomeOneOnIt = false;
		}

	}

	/// <summary>
	/// A player leaving clears the flag; one still on the plate sets it again on its next stay.
	/// </summary>
	void OnTriggerExit(Collider other){
		if (other .tag == "Player1"||other .tag =="Player2"||other .tag == "Player3"||other .tag == "Player4") {
			isSomeOneOnIt = false;
		}
	}
}
