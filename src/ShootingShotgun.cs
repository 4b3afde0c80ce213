/*
 * Fires a shotgun for one player. When its shoot input is pressed, the match is playing and the
 * cooldown is over, it spawns bulletQuantity pellets. Each pellet gets random position jitter and
 * a random yaw spread. Each volley plays one sound and uses one ammo, and running dry switches the
 * player back to weapon 0. Ammo counts are copied into the player's GameManager slot each frame,
 * and Recharge refills ammo and clears the cooldown.
 */
using UnityEngine;

public class ShootingShotgun : MonoBehaviour {
    private int m_PlayerNumber;             
    private string m_ShootButtonName;    
    private string m_ShootButtonNameJoy;


    public GameObject bullet; 
    public int bulletQuantity;
    public float range;
    public Transform shootPos;
    public float cooldownTime;  //每次射击的时间间隔
    private float cooldownTimer; //枪械冷却时间的计数器
    public float recoil;   //子弹的散布
    public bool isUnlimitedAmmo;
    public int AmmoMax;
    public int Ammo;
    public AudioSource Aud_Shoot;
    public GameObject player;
    public GameObject shootFEX;
	// Use this for initialization
	void Start () {
        m_PlayerNumber = player.GetComponent<PlayerMovement>().m_PlayerNumber;
        // Per-player input names; player 2 reads "Shoot2" and "ShootJoy2".
        m_ShootButtonName = "Shoot" + m_PlayerNumber;
        m_ShootButtonNameJoy = "ShootJoy" + m_PlayerNumber;
        Recharge();
	}
	// Update is called once per frame
	void Update () {
        if (cooldownTimer > 0) //如果冷却计数时间太长，继续冷却
        {
            cooldownTimer -= Time.deltaTime;//计数器减去一帧的时间
        }

        // The keyboard button fires once per press, while the joystick button fires whenever held
        // and the cooldown allows.
        if (StartAndEnd.isPlaying)
        {
            //射击方式1
            if (Input.GetButtonDown(m_ShootButtonName)|| Input.GetButton(m_ShootButtonNameJoy)) //如果射击按钮被点击
            {
                if (cooldownTimer <= 0) //如果冷却结束
                {
                    if (isUnlimitedAmmo)
                    { //如果枪械无限弹药
                        if (GameManager.isOpenFX) Aud_Shoot.Play();
                        for (int i = 0; i < bulletQuantity; i++)
                        {
                            Shoot();
                        }
                    }
                    else//若有弹药
                    {
                        if (Ammo > 0)//如果枪械还有弹药
                        {
                            if (GameManager.isOpenFX) Aud_Shoot.Play();
                            for (int i = 0; i < bulletQuantity; i++)
                            {
                                Shoot();
                            }
                            Ammo -= 1;
                            if (Ammo <= 0)
                            {
                                player.gameObject.GetComponent<PlayerWeaponSystem>().ChangeWeapons(0);
                            }
                        }
                    }

                }
            }
        }
        // Player numbers are 1-based; these values are written every frame, whether playing or
        // not.
        GameManager.players[m_PlayerNumber - 1].m_MaxAmo = AmmoMax;
        GameManager.players[m_PlayerNumber - 1].m_CurAmo = Ammo;
    }

    private void Shoot()
    {
        //射击方式

        //增加射击散布
        Vector3 ShootPerturbation = new Vector3(shootPos.position.x + Random.Range(-recoil, recoil), shootPos.position.y + Random.Range(-recoil, recoil), shootPos.position.z);
        // Every pellet resets the timer, so the cooldown counts from the volley.
        cooldownTimer = cooldownTime; //重置计数器

        GameObject bullets = Instantiate(bullet, ShootPerturbation, Quaternion.identity) as GameObject;

        // 设置子弹旋转
        Quaternion ro = Quaternion.FromToRotation(Vector3.forward, transform.forward);
        // The pellet spawns with identity rotation, so this turns it along the gun's forward; the
        // Rotate then adds up to range degrees of yaw either way.
        bullets.transform.rotation = ro * bullets.transform.rotation;
        bullets.transform.Rotate(0, Random.Range(-range, range), 0);
        
        bullets.gameObject.SendMessage("SetPlayer", m_PlayerNumber);



        GameObject FEX = Instantiate(shootFEX, shootPos.transform.position, Quaternion.identity) as GameObject;
        // Parenting keeps the muzzle effect on shootPos as the car moves.
        FEX.transform.parent = shootPos.transform;

    }

    public void Recharge()
    {
        cooldownTimer = 0;
        Ammo = AmmoMax;
    }
}
