/*
 * Turns this object every frame to face the car tagged "Player" plus m_Number, which is found only
 * once, in Start.
 */
using UnityEngine;

public class TrackingPlayerLight : MonoBehaviour {

    public int m_Number;
    GameObject m_Player;
	void Start () {
        m_Player = GameObject.FindGameObjectWithTag("Player" + m_Number);
	}
	
	// Update is called once per frame
	void Update () {
       
        transform.LookAt(m_Player.transform.position);
	}
}
