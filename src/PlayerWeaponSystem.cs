using UnityEngine;

public class PlayerWeaponSystem : MonoBehaviour {
	private int theWeaponAreUseing ;
	public GameObject[] weapon;
	public GameObject[] m_weaponForUse;
    public GameObject crashCollider;
    private int m_playerNumber;
	// Use this for initialization
	void Start () {
        m_playerNumber = GetComponent<PlayerMovement>().m_PlayerNumber;
        // Starts with index 0, the default of the private field, unless ChangeWeapons was called
        // before Start.
        ChangeWeapons(theWeaponAreUseing);
	}

	public void ChangeWeapons(int i)
	{
		theWeaponAreUseing = i;
		for (int a = 0; a < m_weaponForUse.Length; a++) {
			m_weaponForUse [a].SetActive (false);
		}
		// i must be a valid index into m_weaponForUse; only this one stays active.
		m_weaponForUse [theWeaponAreUseing].SetActive (true);
		m_weaponForUse [theWeaponAreUseing].gameObject.SendMessage ("Recharge");
        // Stores the choice under the player's slot, using the same number minus one as
        // PlayerMark.
        GameManager.players[m_playerNumber - 1].m_PlayerWeaponNumber = i;
	}

	public void ChangeWeponPosition(Transform[] weaponTranform)
	{
		// weaponTranform needs at least as many entries as weapon, matched by index.
		for (int i = 0; i < weapon.Length; i++) {
			weapon[i].transform.position = weaponTranform[i].position;
			weapon[i].transform.rotation = weaponTranform[i].rotation;
		}
	}

    public void ChangeCrashColliderPosition(Transform ColliderTranform)
    {
        crashCollider.transform.position = ColliderTranform.position;

    }
}
