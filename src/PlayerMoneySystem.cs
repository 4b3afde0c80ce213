using UnityEngine;
using UnityEngine.UI;
public class PlayerMoneySystem : MonoBehaviour
{
    // Start is called before the first frame update

    public int money = 0;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void AddMoney(int amount){
        money += amount;
    }
    /// <summary>
    /// No check against the balance here, so the caller must compare money first or the balance can
    /// go negative.
    /// </summary>
    public void SpendMoney(int amount){
        money -= amount;
    }
}
