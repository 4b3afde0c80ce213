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

	public void ChangeWeapons(int weaponNumber)
	{
		theWeaponAreUseing = weaponNumber;
		for (int a = 0; a < m_weaponForUse.Length; a++) {
			m_weaponForUse [a].SetActive (false);
		}
		// weaponNumber must be a valid index into m_weaponForUse; only this one stays active.
		m_weaponForUse [theWeaponAreUseing].SetActive (true);
		m_weaponForUse [theWeaponAreUseing].gameObject.SendMessage ("Recharge");
        // Stores the choice under the player's slot, using the same number minus one as
        // PlayerMark.
        GameManager.players[m_playerNumber - 1].m_PlayerWeaponNumber = weaponNumber;
	}

	public void ChangeWeaponPosition(Transform[] weaponTransforms)
	{
		// weaponTransforms needs at least as many entries as weapon, matched by index.
		for (int i = 0; i < weapon.Length; i++) {
			weapon[i].transform.position = weaponTransforms[i].position;
			weapon[i].transform.rotation = weaponTransforms[i].rotation;
		}
	}

    public void ChangeCrashColliderPosition(Transform colliderTransform)
    {
        crashCollider.transform.position = colliderTransform.position;

    }
}
