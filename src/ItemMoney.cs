/*
 * Gives its money amount to the first player passed in; later calls do nothing.
 */
using UnityEngine;

public class ItemMoney : MonoBehaviour {

    public int money;
    private bool m_HasBeenTouched;

    // Use this for initialization
    void Start()
    {

    }

    public void GiveMoneyToPlayer(GameObject Player)
    { 
        // The flag stops repeated trigger calls from paying out more than once.
        if (!m_HasBeenTouched)
        {
            Player.GetComponent<PlayerMoneySystem>().AddMoney(money);
            m_HasBeenTouched = true;
        }
    }
}
