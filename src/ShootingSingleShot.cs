/*
 * Fires single bullets for one player: one bullet per accepted press once the cooldown is over,
 * using one ammo each unless ammo is unlimited. The player switches back to weapon 0 when ammo
 * reaches zero. Ammo counts are mirrored into the player's GameManager slot each frame.
 */
using UnityEngine;

public class ShootingSingleShot : MonoBehaviour {

    /// <summary>
    /// Start replaces this with the number from the player's PlayerMovement.
    /// </summary>
    private int m_PlayerNumber = 1;             
    private string m_ShootButtonName;       
    private string m_ShootButtonNameJoy;  

    public GameObject bullet;       //子弹的类型变量
    public Transform shootPos;      //子弹发射位置
    public float cooldownTime;      //每次射击的时间间隔
    private float cooldownTimer;    //枪械冷却时间的计数器
    public float recoil;            //子弹的散布
    public bool isUnlimitedAmmo;    //发射子弹是否消耗
    public int AmmoMax;             //枪械最大子弹消耗
    public int Ammo;                //当前剩余子弹
    public AudioSource Aud_Shoot;    //音效
    public GameObject player;       //检测玩家移动

	// Use this for initialization
	void Start () {

        m_PlayerNumber = player.GetComponent<PlayerMovement>().m_PlayerNumber;
        m_ShootButtonName = "Shoot" + m_PlayerNumber;
        m_ShootButtonNameJoy = "ShootJoy" + m_PlayerNumber;
        Recharge(); 
	}
	
	// Update is called once per frame
	void Update () {
        if (cooldownTimer >0) //如果冷却计数时间太长，继续冷却
        {
            cooldownTimer -= Time.deltaTime;//计数器减去一帧的时间
        }

        // While playing, the keyboard button gives one shot per press, and the joystick button
        // repeats while held at the cooldown rate.
        if (StartAndEnd.isPlaying)
        {
            //射击方式1
            if (Input.GetButtonDown(m_ShootButtonName)|| Input.GetButton(m_ShootButtonNameJoy)) //如果射击按钮被点击
            {
                if (cooldownTimer <= 0) //如果冷却结束
                {
                    if (isUnlimitedAmmo)
                    { //如果枪械无限弹药
                        Shoot();
                    }
                    else//若有弹药
                    {
                        if (Ammo > 0)//如果枪械还有弹药
                        {
                            Shoot();
                            Ammo -= 1;
                            // The shot that empties the magazine still fires before the weapon
                            // switch.
                            if (Ammo <= 0)
                            {
                                player.gameObject.GetComponent<PlayerWeaponSystem>().ChangeWeapons(0);
                            }
                        }
                    }
               
                }
            }
        }
        GameManager.players[m_PlayerNumber - 1].m_MaxAmo = AmmoMax;
        GameManager.players[m_PlayerNumber - 1].m_CurAmo = Ammo;
    }

    private void Shoot()
    { 
        //射击方式1
        PlayShootSound();
        // Only x and y are jittered, by up to recoil each, in world space; z stays at shootPos.
        Vector3 ShootPerturbation=new Vector3(shootPos.position.x + Random.Range(-recoil, recoil), shootPos.position.y + Random.Range(-recoil, recoil), shootPos.position.z);
        cooldownTimer = cooldownTime; //重置计数器
        // The bullet takes shootPos's rotation, so there is no angular spread.
        GameObject bullets = Instantiate(bullet, ShootPerturbation, shootPos.rotation) as GameObject;
        bullets.gameObject.SendMessage("SetPlayer", m_PlayerNumber);
    }

    public void Recharge()
    {
        cooldownTimer = 0; 
        Ammo = AmmoMax;
    }

    private void PlayShootSound() {
        if (GameManager.isOpenFX) {
            Aud_Shoot.Play();        
        }    
    }
}
