/*
 * Fires a bullet prefab repeatedly while the player's keyboard or joystick shoot button is held,
 * limited by a cooldown and an ammo count. It writes the ammo figures to GameManager.players every
 * frame for the HUD. When the ammo runs out, it asks the PlayerWeaponSystem to switch to weapon 0.
 */
using UnityEngine;

public class ShootingAuto : MonoBehaviour {
    private int m_PlayerNumber;
    private string m_ShootButtonName;
    private string m_ShootButtonNameJoy;

    public GameObject bullet;
    public Transform shootPos;

    public float cooldownTime;
    private float cooldownTimer;
    public float recoil;

    public bool isUnlimitedAmmo;
    public int AmmoMax;
    public int Ammo;

    public GameObject player;
	// Use this for initialization
	void Start () {
        m_PlayerNumber = player.GetComponent<PlayerMovement>().m_PlayerNumber;
        m_ShootButtonName = "Shoot" + m_PlayerNumber;
        m_ShootButtonNameJoy = "ShootJoy" + m_PlayerNumber;
        Recharge();
	}
	
	// Update is called once per frame
	void Update () {
        if (cooldownTimer > 0)
        {
            cooldownTimer -= Time.deltaTime;
        }

        if ((Input.GetButton(m_ShootButtonName)|| Input.GetButton(m_ShootButtonNameJoy))&& cooldownTimer<=0)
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
        GameManager.players[m_PlayerNumber - 1].m_MaxAmo = AmmoMax;
        GameManager.players[m_PlayerNumber - 1].m_CurAmo = Ammo;
	}


    private void Shoot()
    {
        // Recoil shifts the spawn point by up to recoil units on the world x and y axes; z is left
        // unchanged.
        Vector3 ShootPerturbation = new Vector3(this.shootPos.position.x + Random.Range(-recoil, recoil), this.shootPos.position.y + Random.Range(-recoil, recoil), this.shootPos.position.z);
        cooldownTimer = cooldownTime;

        GameObject o = Instantiate(this.bullet, ShootPerturbation, Quaternion.identity) as GameObject;
        // The bullet spawns unrotated, so this turns it to face along the gun's forward direction.
        Quaternion myRotation = Quaternion.FromToRotation(Vector3.forward, transform.forward);
        o.transform.rotation = myRotation * o.transform.rotation;

        // Reaches the SetPlayer method of the bullet's components, so its hits are credited to
        // this player.
        o.gameObject.SendMessage("SetPlayer", m_PlayerNumber);
    }

    /// <summary>
    /// Refills the ammo to AmmoMax and allows an immediate shot.
    /// </summary>
    public void Recharge()
    {
        cooldownTimer = 0;
        Ammo = AmmoMax;
    }

}
