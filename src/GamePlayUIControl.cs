/*
 * Drives a two-player HUD and refreshes it every frame: health bars filled with each car's HP
 * fraction, plus money counters.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlayUIControl : MonoBehaviour {

    public Image m_ImagePlayer_1;
    public Image m_ImagePlayer_2;
    public Text m_MoneyPlayer_1;
    public Text m_MoneyPlayer_2;

    private PlayerHealth m_Player1Health;
    private PlayerHealth m_Player2Health;

    private PlayerMoneySystem m_Player1Money;
    private PlayerMoneySystem m_Player2Money;
	/// <summary>
	/// The cars tagged Player1 and Player2 must exist when Start runs, because their components are
	/// cached only here.
	/// </summary>
	void Start () {
        m_Player1Health = GameObject.FindGameObjectWithTag("Player1").GetComponent<PlayerHealth>();
        m_Player2Health = GameObject.FindGameObjectWithTag("Player2").GetComponent<PlayerHealth>();

        m_Player1Money = GameObject.FindGameObjectWithTag("Player1").GetComponent<PlayerMoneySystem>();
        m_Player2Money = GameObject.FindGameObjectWithTag("Player2").GetComponent<PlayerMoneySystem>();
    }
	
	// Update is called once per frame
	void Update () {
        m_ImagePlayer_1.fillAmount = m_Player1Health.playerHP / m_Player1Health.playerHPMax;
        m_ImagePlayer_2.fillAmount = m_Player2Health.playerHP / m_Player2Health.playerHPMax;

        // Concatenating with an empty string turns the money value into its text form.
        m_MoneyPlayer_1.text = m_Player1Money.money + "";
        m_MoneyPlayer_2.text = m_Player2Money.money + "";
	}
}
