/*
 * Fires a minigun while either shoot button is held during play. Each shot shortens the cooldown,
 * so the rate of fire climbs the longer the trigger stays down, and releasing restores the slowest
 * rate. Ammo, the switch to weapon 0 when it runs out and the ammo figures written to
 * GameManager.players work as in ShootingAuto. Each shot also spawns a muzzle effect and plays a
 * sound when effects are on.
 */
using UnityEngine;

public class ShootingMiniGun : MonoBehaviour {
    private int m_PlayerNumber;
    private string m_ShootButtonName;
    private string m_ShootButtonNameJoy;

    public GameObject bullet;
    public Transform shootPos;

    public float MaxCooldownTime;
    public float MinCooldownTime;
    public float cooldownTime;
    private float cooldownTimer;
    public float recoil;

    public bool isUnlimitedAmmo;
    public int AmmoMax;
    private int Ammo;

    public float rotateTime;
    private float rotateTimer;

    public AudioSource Aud_Shoot;
    public GameObject player;
    public GameObject shootFEX;
	// Use this for initialization
	void Start () {
        m_PlayerNumber = player.GetComponent<PlayerMovement>().m_PlayerNumber;
        m_ShootButtonName = "Shoot" + m_PlayerNumber;

        m_ShootButtonNameJoy = "ShootJoy" + m_PlayerNumber;

        rotateTimer = rotateTime;
        cooldownTimer = 0;
        cooldownTime = MaxCooldownTime;
        Recharge();
	}
	
	// Update is called once per frame
	void Update () {
        if (cooldownTimer > 0)
        {
            cooldownTimer -= Time.deltaTime;
        }

        // The cooldown keeps counting down outside play, so firing can resume at once when play
        // starts.
        if(StartAndEnd.isPlaying)
        {
            if (Input.GetButton(m_ShootButtonName)||Input.GetButton(m_ShootButtonNameJoy))
            {
                if (cooldownTimer <= 0 )
                {
                    if (isUnlimitedAmmo)
                    {
                        this.Shoot();
                    }
                    else if (Ammo > 0)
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
        }

        // Releasing either button resets the fire rate.
        if (Input.GetButtonUp(m_ShootButtonName)||Input.GetButtonUp(m_ShootButtonNameJoy))
        {
            cooldownTime = MaxCooldownTime;
        }

        GameManager.players[m_PlayerNumber - 1].m_MaxAmo = AmmoMax;
        GameManager.players[m_PlayerNumber - 1].m_CurAmo = Ammo;
	}


    private void Shoot()
    {
        PlayShootSound();

        Vector3 ShootPerturbation = new Vector3(this.shootPos.position.x + Random.Range(-recoil, recoil), this.shootPos.position.y + Random.Range(-recoil, recoil), this.shootPos.position.z);
        // The cooldown drops by 0.01 per shot while it is above MinCooldownTime; for example,
        // going from 0.2 to 0.05 takes 15 shots, after which the gun fires at its top rate.
        if (cooldownTime > MinCooldownTime)
        {
            cooldownTime -= 0.01f;
        }
        cooldownTimer = cooldownTime;

        GameObject o = Instantiate(this.bullet, ShootPerturbation, Quaternion.identity) as GameObject;
        Quaternion myRotation = Quaternion.FromToRotation(Vector3.forward, transform.forward);
        o.transform.rotation = myRotation * o.transform.rotation;

        o.gameObject.SendMessage("SetPlayer", m_PlayerNumber);

        GameObject go = Instantiate(this.shootFEX,this.shootPos.transform.position,Quaternion.identity) as GameObject;
        // Parenting the muzzle effect to the shoot point keeps it attached as the car moves.
        go.transform.parent = this.shootPos.transform;
    }
    /// <summary>
    /// Refills the ammo and returns to the slowest fire rate with no cooldown pending.
    /// </summary>
    public void Recharge()
    {
        cooldownTimer = 0;
        cooldownTime = MaxCooldownTime;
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
