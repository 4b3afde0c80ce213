/*
 * Fills every item place at startup and creates replacement items on request from ItemEvent. Place
 * 0 gets the boss item, places 4 and up the higher-level pool, and the rest the lower-level pool.
 * Each new item spawns at its place and is told its place and item ID. m_IsAwake is true only
 * during Awake, so the starting items are visible at once.
 */
using UnityEngine;

public class PlaceItems : MonoBehaviour {

    public Transform[] m_ItemPlaces;

    public GameObject[] m_Items;

    private bool m_IsAwake = true;

    public float m_replaceItemTime = 10;

    public int value = 1000;

	// Use this for initialization
	void Awake () {
	    for(int i = 0; i< m_ItemPlaces.Length; i++){


            int level;  //定义道具等级 

            if (i == 0) //0号道具专门生成boss
            {
                level = 3;
            }
            else if (i >= 4) //4,5号道具专门生成高级武器
            {
                level = 2;
            }
            else       //其他道具全是低级武器
            {
                level = 1;
            }


            int preItemID; //定义上一个道具ID（等级不同道具ID生成方式不同）
            if (level == 1) //1级，刷低级
            {
                // Integer Random.Range excludes the maximum, so this gives 0 to 3 and the next
                // branch 4 to 7; the value is only the ID the first item must differ from.
                preItemID = Random.Range(0, 4);
            }
            else if (level == 2) //2级，刷高级
            {
                preItemID = Random.Range(4, 8);
            }
            else //这是boss
            {
                preItemID = 8;
            }
            
            GenerateItem(i, true, level, preItemID);
        }
        m_IsAwake = false;
	}
	
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void GenerateItem(int ID, bool isRePlace, int level, int preID)
    {
        int itemID = 0;

        if (level == 1)//E级道具
        {
            // Rerolls until the result differs from preID; level 1 yields 0 or 1, so preID 0
            // forces 1, while preID 2 or 3 allows either.
            do
            {
                itemID = Random.Range(0, 2);
            }
            while (preID == itemID);
        }
        else if (level == 2)//D级道具
        {
            do
            {
                itemID = Random.Range(3, 8);
            }
            while (preID == itemID);
        }
        else//boss道具
        {
            itemID = 8;
        }
        
        GameObject item = Instantiate(m_Items[itemID], m_ItemPlaces[ID].position, Quaternion.identity) as GameObject;

        item.gameObject.GetComponent<ItemEvent>().SetPlaceID(ID);
        item.gameObject.GetComponent<ItemEvent>().SetItemID(itemID);
        
        // These flags make ItemEvent show the item at once and start its replacement countdown
        // immediately.
        if (m_IsAwake || isRePlace )
        {
            item.gameObject.GetComponent<ItemEvent>().m_WakeUpFirst = true;
            item.gameObject.GetComponent<ItemEvent>().m_FinishTouchCooldown = true;
        }

    }
}
