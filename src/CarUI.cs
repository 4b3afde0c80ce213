/*
 * Every frame, fills both head icons of this car with its health fraction, read from the
 * PlayerHealth on the same object; for example, 30 of 100 HP gives a fill of 0.3.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarUI : MonoBehaviour {

    private int m_PlayerNumber;
	// Use this for initialization
	void Start () {
        m_PlayerNumber = this.gameObject.GetComponent<PlayerMovement>().m_PlayerNumber;
	}

    public Image m_ImagePlayerHead_L;
    public Image m_ImagePlayerHead_R;
	// Update is called once per frame
	void Update () {
        m_ImagePlayerHead_L.fillAmount = this.gameObject.GetComponent<PlayerHealth>().playerHP / this.gameObject.GetComponent<PlayerHealth>().playerHPMax;
        m_ImagePlayerHead_R.fillAmount = this.gameObject.GetComponent<PlayerHealth>().playerHP / this.gameObject.GetComponent<PlayerHealth>().playerHPMax;
    }
}
