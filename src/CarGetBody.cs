/*
 * Swaps a player's car body at runtime. Each call destroys the previous body and spawns the prefab
 * for the 1-based body ID under the player. It then wires the new body into the player's movement,
 * weapon, collider and health components. Body 2 alters speed through PlayerMovement, and leaving
 * body 2 undoes that. Start spawns body 1.
 */
using UnityEngine;

public class CarGetBody : MonoBehaviour {

    public int m_CarMumber;

    public GameObject[] m_CarBodys;

    public Collider[] m_Colliders;

    private GameObject m_PreviousBody;

    private int lastBodyID;

	// Use this for initialization
	void Start () {
        GenerateNewCar(1);
	}

    public void GenerateNewCar(int BodyID)
    {
        if (BodyID == 2)
        {
            GetComponent<PlayerMovement>().ChangeSpeed();
        }
        else if (lastBodyID == 2)
        {
            // lastBodyID starts at 0, so the first call never reaches this restore.
            GetComponent<PlayerMovement>().ChangeSpeedBack();
        }
        
        

        //异常处理，以防第一次删到空
        if (m_PreviousBody !=null)
        {
            Destroy(m_PreviousBody);
            m_PreviousBody = null;
        }
        
        GameObject CarBody = Instantiate(m_CarBodys[BodyID-1], transform.position, transform.rotation) as GameObject;
        CarBody.transform.parent = transform;

        for (int i = 0; i < CarBody.GetComponent<CarBodyControl>().m_CarWheelControls.Length; i++)
        {
            CarBody.GetComponent<CarBodyControl>().m_CarWheelControls[i].m_MovePlayer = GetComponent<PlayerMovement>();
        }

        // Set before the body's first Update, when CarBodyControl reads it to pick its color.
        CarBody.GetComponent<CarBodyControl>().m_CarID = gameObject.GetComponent<PlayerMovement>().m_PlayerNumber;

        m_PreviousBody = CarBody;

        // Weapons and the crash collider move to anchor transforms on the new body, since the old
        // body is being destroyed.
        GetComponent<PlayerWeaponSystem>().ChangeWeaponPosition(CarBody.GetComponent<CarBodyControl>().m_WeaponsTransform);
        GetComponent<PlayerWeaponSystem>().ChangeCrashColliderPosition(CarBody.GetComponent<CarBodyControl>().crashColliderTransform);

        m_CarMumber = BodyID;
        ChangeCollider(BodyID);

        GetComponent<PlayerHealth>().ExchangeDefense(BodyID);


        lastBodyID = BodyID;
    }

    private void ChangeCollider(int colliderID) {
        for (int i = 0; i < m_Colliders.Length; i++) {
            // Only the collider at index colliderID-1 stays on; for body 3, m_Colliders[2] is
            // enabled and every other one disabled.
            if (i == colliderID-1) {
                m_Colliders[i].enabled = true;
            } 
            else {
                m_Colliders[i].enabled = false;
            }        
        }
    }
       
}
