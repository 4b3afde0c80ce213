/*
 * Spins a minigun barrel and ramps up its sound while the keyboard shoot button is held during
 * play. Releasing the button resets both.
 */
using UnityEngine;

public class MiniGunRotate : MonoBehaviour {
    private int m_PlayerNumber;
    private string m_ShootButtonName;

    public float speed;
    public GameObject barrel;

    public float rotateTime;
    private float rotateTimer;

    public GameObject player;
    public AudioSource aud;
	void Start () {
        m_PlayerNumber = player.GetComponent<PlayerMovement>().m_PlayerNumber;
        m_ShootButtonName = "Shoot" + m_PlayerNumber;
        aud = GetComponent<AudioSource>();
        aud.volume = 0;
        aud.pitch = 0.5f;
	}
	
	// Update is called once per frame
	void Update () {
	    if (StartAndEnd.isPlaying)
        {
            if (Input.GetButton(m_ShootButtonName))
            {
                rotateTimer += Time.deltaTime;
                aud.volume += Time.deltaTime*2;
                // Pitch climbs from 0.5 to its cap of 1 after half a second of holding.
                aud.pitch += Time.deltaTime;

                if (aud.volume >= 2)
                {
                    aud.volume = 2;
                }
                if (aud.pitch >= 1)
                {
                    aud.pitch = 1;
                }
                // Spin speed scales with how long the button has been held, with no cap: with
                // rotateTime 2, one second of holding turns at half speed and four seconds at
                // double speed.
                barrel.transform.Rotate(0, 0, speed * Time.deltaTime * (rotateTimer / rotateTime));
            }
        }

        // This check sits outside the isPlaying test, so releasing the button resets the spin-up
        // and sound in any state.
        if(Input.GetButtonUp(m_ShootButtonName))
        {
            rotateTimer = 0;
            aud.volume = 0;
            aud.pitch = 0.5f;
        }
	}
}
