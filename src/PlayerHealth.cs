/*
 * Tracks a player's hit points, a damage multiplier per car body, a short-lived mark of the last
 * attacker for kill credit, and invincibility after respawn. takeDamage marks the attacker before
 * subtracting health, so dead can credit that player through KillScoreSystem. dead then respawns
 * the car at rebirthPosition with body 1, full health and weapon 0. Update counts down the mark
 * and invincibility timers. setMarker must be called before the first death.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour {


    private int m_PlayerNumber;
    private int m_EnemyNumber; //写敌人标记

    private bool isMarking; //是否被标记
    public float enemyMarkTime;
    private float enemyMarkTimer;

    public float playerHPMax;
    public float playerHP;
    public bool isInvincible;
    public float invincibleTime;
    private float invincibleTimer;
    public ParticleSystem smoke;
    public GameObject m_GameManager;
       
    public GameObject deadExplosion;

    private float defense;
    public float[] defenseForEachCar; 

    private Vector3 rebirthPosition;
    private GameObject marker;
    public AudioSource Aud_Car_Explode2;    //音效
	// Use this for initialization
	void Start () {
        m_PlayerNumber = gameObject.GetComponent<PlayerMovement>().m_PlayerNumber;
        playerHP = playerHPMax;
        smoke.Stop();
        rebirthPosition = transform.position;
        m_GameManager = GameObject.Find("Game Manager");
        m_EnemyNumber = 0;
        ExchangeDefense(1);

        //把车转过来
        transform.LookAt(Vector3.zero);
        // Net turn after facing the origin is 270 degrees about y; the respawn in dead turns only
        // 90.
        transform.Rotate(0, 180, 0);
        transform.Rotate(0, 90, 0);

    }
	
	// Update is called once per frame
	void Update () {

        if (isMarking)
        {
            enemyMarkTimer -= Time.deltaTime;
            if (enemyMarkTimer <= 0)
            {
                // 0 means no attacker, so an expired mark gives no kill credit.
                m_EnemyNumber = 0;
                isMarking = false;
            }
        }

        if (isInvincible)
        {
            invincibleTimer -= Time.deltaTime;
            if (invincibleTimer <= 0)
            {
                isInvincible = false;
            }
        }
	}

    public void takeDamage(float damage, int enemyNumber) {
        if (!isInvincible)
        {
            Mark(enemyNumber);
            // defense is a multiplier from defenseForEachCar; with 0.5, a 20-point hit removes 10
            // HP.
            playerHP -= damage * defense;

            // Smoke starts at or below a quarter of max, which is 25 HP when the max is 100;
            // Health stops it once HP is back above that line.
            if (playerHP <= playerHPMax * 0.25f)
            {
                smoke.Play();
            }

            if (playerHP <= 0)
            {
                dead();
            }
        }
    }

    public void Health(float amount)
    {
        playerHP += amount;

        if (playerHP > playerHPMax * 0.25f)
        {
            smoke.Stop();
        }

        if (playerHP > playerHPMax)
        {
            playerHP = playerHPMax;
        }
    }

    public void dead() {
        // Credit needs a live mark from another player; self-damage or no recent attacker only
        // counts the death.
        if (m_PlayerNumber != m_EnemyNumber && m_EnemyNumber != 0)
        {//江湖道义：自杀不加分，写基数
            m_GameManager.gameObject.GetComponent<KillScoreSystem>().addKill(m_EnemyNumber, 1);     
        }
        PlayCarExplodeSound();
        m_GameManager.gameObject.GetComponent<KillScoreSystem>().addBeenKill(m_PlayerNumber, 1);

        Instantiate(deadExplosion, transform.position, Quaternion.identity);

        invincibleTimer = invincibleTime;
        isInvincible = true;
        gameObject.transform.position = rebirthPosition;
        // This also resets defense to body 1, since CarGetBody calls ExchangeDefense.
        GetComponent<CarGetBody>().GenerateNewCar(1);

        //转向
        transform.LookAt(Vector3.zero);
        transform.Rotate(0, 90, 0);

        playerHP = playerHPMax;

        GetComponent<PlayerWeaponSystem>().ChangeWeapons(0);

        marker.GetComponent<PlayerMark>().StartFlash();
        smoke.Stop();
    }

    public void ExchangeDefense(int bodyID)
    {
        // bodyID is 1-based: body 1 uses defenseForEachCar[0].
        defense = defenseForEachCar[bodyID - 1];
    }

    void OnTriggerStay(Collider other)
    {
        if (other.tag == "destroyBoard")
        {
            dead();
        }
    }

    public void Mark(int enemyNumber)
    {
        enemyMarkTimer = enemyMarkTime;
        m_EnemyNumber = enemyNumber;
        isMarking = true;
    }

    public void setRebirthPosition(Transform rebirthPoint)
    {
        rebirthPosition = rebirthPoint.transform.position;
    }

    public void setMarker(GameObject newMarker)
    {
        marker = newMarker;
    }

    private void PlayCarExplodeSound()
    {
        if (GameManager.isOpenFX)
        {
            Aud_Car_Explode2.Play();
        }
    }
}
