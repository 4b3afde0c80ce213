using UnityEngine;

/// <summary>
/// A car body pickup: playerMoney is the player's current money, and m_Price is spent once when
/// the purchase succeeds.
/// </summary>
public class ItemCars : MonoBehaviour {

    public int m_CarNumber;
    public int m_Price;
    private bool m_HasBeenBrought;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void ChangeCarBody(GameObject Player, int playerMoney) //如果判定碰到车，就换车
    {
        if (playerMoney >= m_Price)
        {
            // Clearing this lets ItemEvent run its pickup and respawn on its next trigger contact.
            GetComponent<ItemEvent>().m_IsWeaponOrCar = false;
            if (!m_HasBeenBrought)
            {
                Player.GetComponent<PlayerMoneySystem>().SpendMoney(m_Price);
                Player.GetComponent<CarGetBody>().GenerateNewCar(m_CarNumber);
                // Guards against charging twice while trigger contact goes on across frames.
                m_HasBeenBrought = true;
            }
        }
        else if (playerMoney < m_Price)
        {
            print("NoMoney");
        }
    }
}
