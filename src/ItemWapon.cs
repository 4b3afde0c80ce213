using UnityEngine;

public class ItemWapon : MonoBehaviour
{

    public int WaponNumber;

    public int price;

    private bool m_HasBeenBrought;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// playerMoney is the player's money; price is taken only once, and only when playerMoney is
    /// at least price.
    /// </summary>
    public void ConfirmMoney(GameObject Player, int playerMoney)
    {
        if (playerMoney >= price)
        {
            // Allows ItemEvent to consume and respawn this pickup on the next trigger contact.
            GetComponent<ItemEvent>().m_IsWeaponOrCar = false;
            if (!m_HasBeenBrought)
            {
                Player.GetComponent<PlayerMoneySystem>().SpendMoney(price);
                Player.GetComponent<PlayerWeaponSystem>().ChangeWeapons(WaponNumber);
                m_HasBeenBrought = true;
            }
        }
        else if (playerMoney < price)
        {
            print("NoMoney");
        }
    }
}
