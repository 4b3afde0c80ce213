/*
 * Steers a homing missile. Start picks the nearest other car once. Update then eases the speed up
 * from zero and turns the missile toward that car, with a steering rate that grows over time. The
 * owner is read from the BulletHitObject on the same object, so that component must already hold
 * the right number when Start runs.
 */
using UnityEngine;

public class BulletTrackingMove : MonoBehaviour
{
    public int player;
    public int People;

    public float MoveSpeed;
    private float maxmoveSpeed;

    public GameObject target;
    private GameObject Player1;
    private GameObject Player2;
    private GameObject Player3;
    private GameObject Player4;

    private float dist1;
    private float dist2;
    private float dist3;
    private float dist4;

    private float trackingSpeed;
    // Use this for initialization
    void Start()
    {
        getTarget();
        // The inspector value is kept as the cruising speed, and the missile launches from rest.
        maxmoveSpeed = MoveSpeed;
        MoveSpeed = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        // Closes 5% of the remaining gap each frame; for example, toward 20 the speed goes 1, then
        // 1.95, then about 2.85.
        MoveSpeed = Mathf.Lerp(MoveSpeed, maxmoveSpeed, 0.05f);
            transform.Translate(Vector3.forward * Time.deltaTime * MoveSpeed);
            // With no other player to aim at, the missile flies straight on.
            if (target == null) return;
            // The steering rate grows by 8 per second until it reaches 7, so the missile turns at
            // full rate after about 0.9 s and barely bends before that.
            if (trackingSpeed < 7f)
            {
                trackingSpeed += Time.deltaTime * 8f;
            }

            // Aims 0.7 units above the target's pivot rather than at the pivot itself.
            Vector3 targetDir = new Vector3(target.transform.position.x, target.transform.position.y + 0.7f, target.transform.position.z) - transform.position;
            Quaternion targetRot = Quaternion.LookRotation(targetDir);
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRot, Time.deltaTime * trackingSpeed);

    }

    /// <summary>
    /// Picks the nearest of the other cars. Because the comparisons are strict, ties fall through
    /// to the last branch of each choice.
    /// </summary>
    public void getTarget()
    {
        player = GetComponent<BulletHitObject>().playerNumber;

        Player1 = GameObject.FindWithTag("Player1");
        Player2 = GameObject.FindWithTag("Player2");
        Player3 = GameObject.FindWithTag("Player3");
        Player4 = GameObject.FindWithTag("Player4");
        // A missing player stays infinitely far, so it is never picked as the nearest.
        dist1 = dist2 = dist3 = dist4 = Mathf.Infinity;

       if(Player1 != null)
       {
           dist1 = Vector3.Distance(Player1.gameObject.transform.position, transform.position);
           // People ends up as the highest tag number found, not as a count; for example, with
           // only Player1 and Player3 present it is 3.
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

        // With two cars, owners 1 and 2 simply take the other car.
        if (People == 2)
        {
            if (player == 1)
            {
                target = Player2;
            }
            else if (player == 2)
            {
                target = Player1;
            }
        }

        // With three cars, the owner's own distance is skipped and the nearer of the two others
        // wins. An absent car's infinite distance makes it lose every comparison.
        if (People == 3)
        {
            if (player == 1)
            {
                if (dist2 < dist3)
                {
                    target = Player2;
                }
                else
                {
                    target = Player3;
                }
            }
            else if (player == 2)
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
            else if (player == 3)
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
            if (player == 1)
            {
                // Example for owner 1 with distances 5, 3 and 8 to cars 2, 3 and 4: the first test
                // fails (5 > 3) and the second holds (3 < 8 and 3 < 5), so Player3 becomes the
                // target.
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
            else if (player == 2)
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
            else if (player == 3)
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
            else if (player == 4)
            {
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
    }
}
