/*
 * Animates one wheel from its PlayerMovement's input. Each physics step, the wheel mesh spins
 * about its x axis in proportion to the movement input. A front wheel also steers about y. It
 * takes turn input only while within 40 degrees of the body's heading, and it self-centres when
 * the turn input is small.
 */
using System.Collections.Generic;using UnityEngine;

public class CarWheelControl : MonoBehaviour {
	public PlayerMovement m_MovePlayer;
	public GameObject m_Wheel;
	public bool m_IsFront = false;
	float m_MoveSpeed=600;
	float m_TurnSpeed=300;
	int m_GoDir = 1;//1前进，-1后退
	// Use this for initialization
	void Start () {

	}

	private void FixedUpdate(){
		MoveForward ();
		MoveTurn ();
	}



	private void MoveForward(){
		if (m_MovePlayer.m_MovementInputValue != 0f) {
			m_Wheel.transform.Rotate (Vector3.right * m_MoveSpeed*Time.deltaTime*m_MovePlayer.m_MovementInputValue);
			if (m_MovePlayer.m_MovementInputValue > 0f) {
				m_GoDir = 1;
			} else {
				m_GoDir = -1;
			}
		}
	}

	private void MoveTurn(){
		if (m_IsFront) {
			float angle = Vector3.Angle (transform.forward, m_MovePlayer.gameObject.transform.forward);
			// Gives the angle a sign, so positive and negative values mean opposite sides of the
			// body's forward direction.
			if (Vector3.Cross (transform.forward, m_MovePlayer.gameObject.transform.forward).y > 0f) {
				angle = -angle;
			}
			if (Mathf.Abs (m_MovePlayer.m_TurnInputValue) < 0.2f) {
				if (angle >6f) {
					transform.Rotate (-Vector3.up * m_TurnSpeed*Time.deltaTime*2);
				} else if (angle <-6f) {
					transform.Rotate (Vector3.up * m_TurnSpeed*Time.deltaTime*2);
				}
			}

			if (Mathf.Abs (angle) < 40) {
				// m_GoDir keeps the last drive direction, so steering is mirrored while reversing.
				transform.Rotate (Vector3.up * m_TurnSpeed * Time.deltaTime*m_MovePlayer.m_TurnInputValue*m_GoDir);
			}
		}
	}



}
