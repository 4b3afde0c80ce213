/*
 * Turns a weapon barrel toward the nearest other player each frame. Start looks up the four
 * players by tag. Update measures the distance to each player found. It then takes the highest
 * player number found and this weapon's owner number, compares the distances to the other players
 * and aims the barrel at the closest one. target is kept across frames, so a frame that picks no
 * one keeps the previous aim.
 */
using UnityEngine;

public class ShriekerRotate : MonoBehaviour {

    private int m_PlayerNumber;
    private int People;
    private GameObject target;
    private GameObject Player1;
    private GameObject Player2;
    private GameObject Player3;
    private GameObject Player4;
    private float dist1;
    private float dist2;
    private float dist3;
    private float dist4;
    public GameObject barrel;
    public GameObject player;
	// Use this for initialization
	void Start () {
        // The owner's number decides which distances are compared, so the owner is never its own
        // target.
        m_PlayerNumber = player.GetComponent<PlayerMovement>().m_PlayerNumber;
        Player1 = GameObject.FindWithTag("Player1");
        Player2 = GameObject.FindWithTag("Player2");
        Player3 = GameObject.FindWithTag("Player3");
        Player4 = GameObject.FindWithTag("Player4");
        // A missing player stays infinitely far, so it is never picked as the nearest.
        dist1 = dist2 = dist3 = dist4 = Mathf.Infinity;
	}
	
	// Update is called once per frame
	void Update () {
        if (Player1 != null) {
            // Distances run from this weapon's transform to each player's origin.
            dist1 = Vector3.Distance(Player1.gameObject.transform.position, transform.position);
            // People ends as the number of the last tag found, not a count; with Player1, Player2
            // and Player4 present it is 4.
            People = 1;
        }
        if (Player2 != null)
        {
            dist2 = Vector3.Distance(Player2.gameObject.transform.position, transform.position);
            People = 2;
        }
        if (Player3 != null)
        {
            dist3 = Vector3.Distance(Player3.gameObject.transform.position, transform.position);
            People = 3;
        }
        if (Player4 != null)
        {
            dist4 = Vector3.Distance(Player4.gameObject.transform.position, transform.position);
            People = 4;
        }
        // With two players each owner targets the other; owners 3 or 4 leave target unchanged.
        if (People == 2) {
            if (m_PlayerNumber == 1)
            {
                target = Player2;
            }
            else if (m_PlayerNumber == 2)
            {
                target = Player1;
            }
        
        }
        if (People == 3) {
            if (m_PlayerNumber == 1)
            {
                // Strict less-than sends ties to the later player; equal distances to Player2 and
                // Player3 target Player3.
                if (dist2 < dist3) {
                    target = Player2;
                }
                else
                {
                    target = Player3;
                }
            }
            else if (m_PlayerNumber == 2)
            {
                if (dist1 < dist3)
                {
                    target = Player1;
                }
                else
                {
                    target = Player3;
                }
            }
            else if (m_PlayerNumber == 3)
            {
                if (dist1 < dist2)
                {
                    target = Player1;
                }
                else
                {
                    target = Player2;
                }
            }
        }
        if (People == 4)
        {
            if (m_PlayerNumber == 1)
            {
                // A player must be strictly nearer than both others to be chosen here, and Player4
                // is the fallback; for example dist2 = dist3 = 5 and dist4 = 10 picks Player4.
                if (dist2 < dist3 && dist2 < dist4)
                {
                    target = Player2;
                }
                else if (dist3 < dist4 && dist3 < dist2)
                {
                    target = Player3;
                }
                else
                {
                    target = Player4;
                }
                
            }
            else if (m_PlayerNumber == 2)
            {
                if (dist1 < dist3 && dist1 < dist4)
                {
                    target = Player1;
                }
                else if (dist3 < dist4 && dist3 < dist1)
                {
                    target = Player3;
                }
                else
                {
                    target = Player4;
                }
            }
            else if (m_PlayerNumber == 3)
            {
                if (dist1 < dist2 && dist1 < dist4)
                {
                    target = Player1;
                }
                else if (dist2 < dist4 && dist2 < dist1)
                {
                    target = Player2;
                }
                else
                {
                    target = Player4;
                }
            }
            else if (m_PlayerNumber == 4)
            {
                // Owner 4 compares players 1 to 3 the same way, with Player3 as the fallback.
                if (dist1 < dist2 && dist1 < dist3)
                {
                    target = Player1;
                }
                else if (dist2 < dist3 && dist2 < dist1)
                {
                    target = Player2;
                }
                else
                {
                    target = Player3;
                }
            }
        }
        // Aims one unit above the target's origin. target stays null if no branch set it, such as
        // when only one player exists, and the barrel is then left as it is.
        if (target != null)
        barrel.transform.LookAt(target.transform.position+new Vector3(0,1,0));
	}

}
