/*
 * Marks every other car that stays inside this trigger with the owner's number and skips the
 * owner's own tag. The owner number is re-read each frame from the PlayerMovement on the assigned
 * player object.
 */
using UnityEngine;

public class CrashCollider : MonoBehaviour {

    private int m_PlayerNumber;
    public GameObject player;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        m_PlayerNumber = player.gameObject.GetComponent<PlayerMovement>().m_PlayerNumber;
	}


    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player1" || other.tag == "Player2" || other.tag == "Player3" || other.tag == "Player4")
        {
            if (other.tag != "Player" + m_PlayerNumber)
            {
                other.gameObject.GetComponent<PlayerHealth>().Mark(m_PlayerNumber);
            }
        }
    }
}
