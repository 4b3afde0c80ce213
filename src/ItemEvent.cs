/*
 * Drives one spawned pickup. It stays hidden until a six-second visibility timer runs out, then
 * shows itself. If nobody takes it, it counts down PlaceItems.m_replaceItemTime, asks PlaceItems
 * for a fresh item at the same place and destroys itself. A player touching a non-purchase item
 * instead triggers an immediate, initially hidden, new item there. m_BeenTouched makes each item
 * hand on its place once.
 */
using UnityEngine;

public class ItemEvent : MonoBehaviour {

    private int m_PlaceID;

    public bool m_WakeUpFirst;

    public GameObject m_Light;

    public GameObject m_item;

    private PlaceItems m_PlaceItems;

    private float m_VisibleTimer = 6;

    private float m_ReplaceTimer;

    private bool m_BeenTouched;

    public bool m_FinishTouchCooldown;

    public bool m_IsWeaponOrCar;

    public int m_WeaponLevel; //这个道具的等级，1代表E级，2代表D级

    public int m_ItemID;

    public AudioSource SFX;

	// Use this for initialization
    void Awake () {
        m_PlaceItems = GameObject.FindGameObjectWithTag("ItemPlaces").GetComponent<PlaceItems>();
        m_ReplaceTimer = m_PlaceItems.m_replaceItemTime;
        SFX = gameObject.GetComponent<AudioSource>();
	}
	void Start () {
        if (!m_WakeUpFirst)
        {
            Disable();
        }

        // Items tagged "Wapon" start as purchases, so touching them does not consume them until
        // ItemWapon or ItemCars clears this flag on a successful buy.
        if (gameObject.tag == "Wapon")
        {
            m_IsWeaponOrCar = true;
        }
	}
	
	// Update is called once per frame
	void Update () {
        BeenTouch();
        if (!m_BeenTouched&&m_FinishTouchCooldown)
        {
            ReplaceItem();
        }
	}

    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player1"|| other.tag == "Player2" || other.tag == "Player3" || other.tag == "Player4")
        {
            if (!m_IsWeaponOrCar && !m_BeenTouched)
            {
                // Passing this item's level and ID as the previous ID makes PlaceItems pick a
                // different item; isRePlace false leaves the new one hidden for six seconds.
                m_PlaceItems.GenerateItem(m_PlaceID, false, m_WeaponLevel, m_ItemID);
                m_item.SetActive(false);
                m_Light.SetActive(false);
                PlaySound();
                // Destruction waits 0.2 s, and m_BeenTouched blocks further triggers and
                // replacement in the meantime.
                Destroy(gameObject, 0.2f);
                m_BeenTouched = true;
            }
            
        }
    }

    private void BeenTouch()
    {
        m_VisibleTimer -= Time.deltaTime;
        if (m_VisibleTimer <= 0)
        {
            // Runs every frame once the timer is out, which shows items that Start had disabled.
            Enable();
            m_FinishTouchCooldown = true;
        }
    }

    private void Enable()
    {
        m_Light.SetActive(true);
        GetComponent<Collider>().enabled = true;
        m_item.SetActive(true);
    }

    private void Disable()
    {
        m_Light.SetActive(false);
        GetComponent<Collider>().enabled = false;
        m_item.SetActive(false);
    }

    private void ReplaceItem()
    {
        m_ReplaceTimer -= Time.deltaTime;
        if (m_ReplaceTimer <= 0)
        {
            m_PlaceItems.GenerateItem(m_PlaceID, true, m_WeaponLevel, m_ItemID);
            Destroy(gameObject);
            m_BeenTouched = true;
        }
    }

    public void SetPlaceID(int newPlaceID)
    {
        m_PlaceID = newPlaceID;
    }

    public void SetItemID(int newItemID)
    {
        m_ItemID = newItemID;
    }

    private void PlaySound() {
        if (GameManager.isOpenFX) {
            SFX.Play();
        }
    }
}
