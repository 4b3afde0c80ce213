/*
 * Fires two bullets at once from two muzzles for one player, with no ammo limit. While either
 * shoot button is held and the match is playing, it fires again each time the cooldown runs out.
 * Both bullets get random position jitter but fly straight along the gun's forward. Each muzzle
 * gets its own effect, and one sound plays per pair.
 */
using UnityEngine;

public class ShootingTwinBrownies : MonoBehaviour {
    private int m_PlayerNumber;
    private string m_ShootButtonName;       
    private string m_ShootButtonNameJoy;       

    public GameObject bullet;       
    public GameObject shootPos1;      
    public GameObject shootPos2;      
    public float cooldownTime;      //每次射击的时间间隔
    private float cooldownTimer;    //枪械冷却时间的计数器
    public float recoil;

    public AudioSource Aud_Shoot;    //音效
    public GameObject shootFEX;
    public GameObject player;
    /// <summary>
    /// Fixed at 1 so the HUD slot shows one full round; neither value changes.
    /// </summary>
    private int AmmoMax = 1;
    private int Ammo = 1;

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
        if (cooldownTimer > 0) //如果冷却计数时间太长，继续冷却
        {
            cooldownTimer -= Time.deltaTime;//计数器减去一帧的时间
        }

        // Both keyboard and joystick use GetButton here, so holding either gives continuous fire.
        if (StartAndEnd.isPlaying)
        {
            //射击方式1
            if (Input.GetButton(m_ShootButtonName)|| Input.GetButton(m_ShootButtonNameJoy)) //如果射击按钮被点击
            {
                if (cooldownTimer <= 0) //如果冷却结束
                {     
                    Shoot();
                }
            }
        }
        GameManager.players[m_PlayerNumber - 1].m_MaxAmo = AmmoMax;
        GameManager.players[m_PlayerNumber - 1].m_CurAmo = Ammo;
    }

    private void Shoot()
    {

        // One reset per pair, so both bullets share one cooldown period.
        cooldownTimer = cooldownTime; //重置计数器
        //计算第一随机射击散布
        Vector3 ShootPerturbation = new Vector3(shootPos1.transform.position.x + Random.Range(-recoil, recoil), shootPos1.transform.position.y + Random.Range(-recoil, recoil), shootPos1.transform.position.z);
            
        GameObject bullets = Instantiate(bullet, ShootPerturbation, Quaternion.identity) as GameObject;
        // 设置子弹旋转
        Quaternion ro = Quaternion.FromToRotation(Vector3.forward, transform.forward);
        // Bullets spawn with identity rotation, so this aims them along transform.forward with no
        // yaw spread.
        bullets.transform.rotation = ro * bullets.transform.rotation;
            
        bullets.gameObject.SendMessage("SetPlayer", m_PlayerNumber);
        GameObject FEX1 = Instantiate(shootFEX, shootPos1.transform.position, Quaternion.identity) as GameObject;
        FEX1.transform.parent = shootPos1.transform;
        //计算第2随机射击散布
        Vector3 ShootPerturbations = new Vector3(shootPos2.transform.position.x + Random.Range(-recoil, recoil), shootPos2.transform.position.y + Random.Range(-recoil, recoil), shootPos2.transform.position.z);
        GameObject bulletx = Instantiate(bullet, ShootPerturbations, Quaternion.identity) as GameObject;
        Quaternion rot = Quaternion.FromToRotation(Vector3.forward, transform.forward);
        bulletx.transform.rotation = rot * bulletx.transform.rotation;

        bulletx.gameObject.SendMessage("SetPlayer", m_PlayerNumber);
        GameObject FEX = Instantiate(shootFEX, shootPos2.transform.position, Quaternion.identity) as GameObject;
        // Muzzle effects are parented so each one follows its muzzle.
        FEX.transform.parent = shootPos2.transform;

        PlayShootSound();
    
    }

    public void Recharge()
    {
        // Only clears the cooldown; there is no ammo to refill.
        cooldownTimer = 0; 
    }

    private void PlayShootSound()
    {
        if (GameManager.isOpenFX)
        {
            Aud_Shoot.Play();
        }
    }
}
