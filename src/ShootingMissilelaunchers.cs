/*
 * Launches missiles alternately from two launch points, within cooldown and ammo limits. The
 * keyboard fires one missile per press, while a held joystick button keeps firing. When the ammo
 * runs out it asks the PlayerWeaponSystem to switch to weapon 0, and it writes the ammo figures to
 * GameManager.players every frame for the HUD.
 */
using UnityEngine;

public class ShootingMissilelaunchers : MonoBehaviour {
    /// <summary>
    /// Replaced in Start by the number from the assigned player's PlayerMovement.
    /// </summary>
    private int m_PlayerNumber = 1;
    private string m_ShootButtonName;
    private string m_ShootButtonNameJoy;

    public GameObject bullet;
    private bool isShootRight;
    Vector3 shootPos;
    public Transform shootPos1;
    public Transform shootPos2;

    public float cooldownTime;
    private float cooldownTimer;

    public int AmmoMax;
    public int Ammo;

    public AudioSource Aud_Shoot;
    public GameObject player;

    // Use this for initialization
    void Start()
    {
        m_PlayerNumber = player.GetComponent<PlayerMovement>().m_PlayerNumber;
        m_ShootButtonName = "Shoot" + m_PlayerNumber;
        m_ShootButtonNameJoy = "ShootJoy" + m_PlayerNumber;


        Recharge();
    }

    // Update is called once per frame
    void Update()
    {
        if (cooldownTimer > 0)
        {
            cooldownTimer -= Time.deltaTime;
        }

        if (StartAndEnd.isPlaying)
        {
            // GetButtonDown fires once per keyboard press, while GetButton lets a held joystick
            // button fire again whenever the cooldown allows.
            if (Input.GetButtonDown(m_ShootButtonName) || Input.GetButton(m_ShootButtonNameJoy))
            {
                if (cooldownTimer <= 0 && Ammo > 0)
                {
                    this.Shoot();
                    this.Ammo--;
                    if (Ammo <= 0)
                    {
                        player.gameObject.GetComponent<PlayerWeaponSystem>().ChangeWeapons(0);
                    }
                }
            }
        }

        GameManager.players[m_PlayerNumber - 1].m_MaxAmo = AmmoMax;
        GameManager.players[m_PlayerNumber - 1].m_CurAmo = Ammo;
    }


    private void Shoot()
    {
        PlayShootSound();

        // isShootRight starts false, so the first missile leaves from shootPos2, the next from
        // shootPos1, and so on.
        if (isShootRight)
        {
            shootPos = this.shootPos1.position;
            isShootRight = false;
        }
        else if (!isShootRight)
        {
            shootPos = this.shootPos2.position;
            isShootRight = true;
        }
        cooldownTimer = cooldownTime;
        GameObject o = Instantiate(this.bullet, shootPos, Quaternion.identity) as GameObject;
        Quaternion myRotation = Quaternion.FromToRotation(Vector3.forward, transform.forward);
        o.transform.rotation = myRotation * o.transform.rotation;

        // This runs right after spawning, before any Start on the missile, so a BulletTrackingMove
        // there already sees the owner when it picks a target.
        o.gameObject.SendMessage("SetPlayer", m_PlayerNumber);
    }
    public void Recharge()
    {
        cooldownTimer = 0;
        Ammo = AmmoMax;
    }

    void PlayShootSound()
    {
        if (GameManager.isOpenFX)
        {
            Aud_Shoot.Play();
        }
    }
}
