/*
 * Handles the player touching pickups: each trigger's tag selects the item component to call.
 * Weapon and car items also receive the player's current money.
 */
using UnityEngine;

public class PlayerTrigger : MonoBehaviour
{
    private void OnTriggerEnter(Collider other) {
        if(other.tag == "Money"){
            ItemMoney _item = other.gameObject.GetComponent<ItemMoney>();
            _item.GiveMoneyToPlayer(gameObject);
        }

        if(other.tag == "Wapon"){
            // Money is read at the moment of contact and passed by value, so the item sees the
            // balance then.
            int HaveMoney = gameObject.GetComponent<PlayerMoneySystem>().money;
            ItemWapon _item = other.gameObject.GetComponent<ItemWapon>();
            _item.ConfirmMoney(gameObject,HaveMoney);
        }        

        if(other.tag == "FirstAidKit"){
            ItemFirstAiDkit _item = other.gameObject.GetComponent<ItemFirstAiDkit>();
            _item.UseFirstAidKit(gameObject);
        }

        if(other.tag == "CarItem"){
            int HaveMoney = gameObject.GetComponent<PlayerMoneySystem>().money;
            ItemCars _item = other.gameObject.GetComponent<ItemCars>();
            _item.ChangeCarBody(gameObject,HaveMoney);
        }
    }
}
