/*
 * Counts releases of the W key. Every second release starts a five-second boost window, and when
 * the window ends the timer resets to its full length.
 */
using UnityEngine;


public class PlayerBoost : MonoBehaviour {

	int m_ClickCount;

	float m_BoostSpeed = 20;

	Rigidbody m_Rigidbody;

	float m_TotalTime = 5;
	float m_Timer;

	bool m_StartBoost;
	// Use this for initialization
	void Start () {
		m_Rigidbody = GetComponent<Rigidbody>();
		m_Timer = m_TotalTime;
	}
	
	// Update is called once per frame
	void Update () {

		// Releases are not timed, so two releases far apart still start a boost.
		if(Input.GetKeyUp(KeyCode.W))
		{
			m_ClickCount ++;
		}

		if(m_ClickCount>=2)
		{
			m_StartBoost = true;
			m_ClickCount = 0;

		}

		// During a boost, further double releases set the flag again but do not restart the timer.
		if(m_StartBoost)
		{
			m_Timer -= Time.deltaTime;

			if(m_Timer<=0)
			{
				m_StartBoost = false;
				m_Timer = m_TotalTime;
			}
		}
	}
}
