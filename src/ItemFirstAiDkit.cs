/*
 * Heals the given player by HealthPiont through PlayerHealth.Health, which clamps at the maximum.
 */
using UnityEngine;

public class ItemFirstAiDkit : MonoBehaviour {


    public float HealthPiont;

    public void UseFirstAidKit(GameObject player) {
        player.gameObject.GetComponent<PlayerHealth>().Health(HealthPiont);
    }
}
