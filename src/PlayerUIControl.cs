/*
 * Drives one player's HUD panel: health bar, money, kill count, ammo, weapon icon and head
 * portrait. Start finds the car by its "Player" tag and the kill tracker on the object tagged
 * GameManager, then fills the portrait list for the player's colour. Update reads these and
 * GameManager.players every frame. m_PlayerNumber is 1-based, so one is subtracted before it
 * indexes the shared arrays.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class PlayerUIControl : MonoBehaviour {

    public int m_PlayerNumber;
    string playerNumberString;

    public Image m_ImagePlayerhealth;
    public Image m_ImagePlayerHead;
    public Text m_MoneyPlayer;

    public Text m_numberKill;
    public Text m_numberAmmo;

    public Image m_weaponSign;
    public Sprite[] m_WeaponSources;

    public Sprite[] m_HeadImages_red;
    public Sprite[] m_HeadImages_green;
    public Sprite[] m_HeadImages_blue;
    public Sprite[] m_HeadImages_purple;

    private List<Sprite> m_HeadImages = new List<Sprite>();

    private PlayerHealth m_PlayerHealth;
    private PlayerMoneySystem m_PlayerMoney;

    private int m_CarNumber;

    private KillScoreSystem killScoreSystem;

    void Start()
    {
        playerNumberString = m_PlayerNumber + "";
        m_PlayerHealth = GameObject.FindGameObjectWithTag("Player" + playerNumberString).GetComponent<PlayerHealth>();
        m_PlayerMoney = GameObject.FindGameObjectWithTag("Player" + playerNumberString).GetComponent<PlayerMoneySystem>();

        killScoreSystem = GameObject.FindGameObjectWithTag("GameManager").GetComponent<KillScoreSystem>();
        GetRightHeadImages();
    }
	
	// Update is called once per frame
	void Update () {
        // The bar shows only its upper half: the HP fraction is halved and offset, so full health
        // fills 1, zero health fills 0.5, and 40% fills 0.7.
        m_ImagePlayerhealth.fillAmount = m_PlayerHealth.playerHP / m_PlayerHealth.playerHPMax / 2+0.5f;
        m_MoneyPlayer.text = m_PlayerMoney.money + "";
        m_numberKill.text = killScoreSystem.playerKills[m_PlayerNumber - 1] + "";

        // The ammo figures are written into GameManager.players every frame by the shooting
        // components.
        m_numberAmmo.text = GameManager.players[m_PlayerNumber - 1].m_CurAmo.ToString() + '/' + GameManager.players[m_PlayerNumber - 1].m_MaxAmo.ToString();


        ChangeHeadImage();
        // The player's stored weapon number selects the icon directly, so m_WeaponSources must be
        // ordered by weapon number starting at 0.
        m_weaponSign.sprite = m_WeaponSources[GameManager.players[m_PlayerNumber-1].m_PlayerWeaponNumber];
	}


    private void ChangeHeadImage()
    {
            // The car is looked up by tag every frame, so a body change shows at once; the car
            // number is 1-based.
            m_CarNumber = GameObject.FindGameObjectWithTag("Player" + playerNumberString).GetComponent<CarGetBody>().m_CarMumber;
            m_ImagePlayerHead.sprite = m_HeadImages[m_CarNumber - 1];
    }

    private void GetRightHeadImages()
    {
        int colorNumber = GameManager.players[m_PlayerNumber - 1].m_PlayerColorNumber;

        // Colour numbers 1 to 4 pick the red, green, blue or purple portraits; any other value
        // adds none.
        switch (colorNumber)
        {
            case 1:
                for (int i = 0; i < m_HeadImages_red.Length;i++ )
                {
                    m_HeadImages.Add(m_HeadImages_red[i]);
                }
                break;
            case 2:
                for (int i = 0; i < m_HeadImages_green.Length; i++)
                {
                    m_HeadImages.Add(m_HeadImages_green[i]);
                }
                break;
            case 3:
                for (int i = 0; i < m_HeadImages_blue.Length; i++)
                {
                    m_HeadImages.Add(m_HeadImages_blue[i]);
                }
                break;
            case 4:
                for (int i = 0; i < m_HeadImages_purple.Length; i++)
                {
                    m_HeadImages.Add(m_HeadImages_purple[i]);
                }
                break;
        }
    }

}
