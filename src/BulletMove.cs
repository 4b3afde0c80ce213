/*
 * Moves a projectile along its local forward axis at MoveSpeed units per second and plays its
 * flight and drop sounds once.
 */
using UnityEngine;


public class BulletMove : MonoBehaviour {

    public float MoveSpeed;

    public AudioSource m_BulletMoveSound;
    public AudioSource m_dropBullet;

    private bool m_IsPlayed = false;
    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        transform.Translate(Vector3.forward * Time.deltaTime * MoveSpeed);

        // The flag is set only after playing, so if effects are off at spawn the sounds wait until
        // they are switched on.
        if (GameManager.isOpenFX && !m_IsPlayed)
        {
            
                if (m_BulletMoveSound)
                {
                    m_BulletMoveSound.Play();
                }
                if(m_dropBullet)
                {
                    m_dropBullet.Play();
                }
                m_IsPlayed = !m_IsPlayed;
        }
	}
}
