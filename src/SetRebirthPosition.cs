/*
 * Finds up to four players by tag and sets where each one respawns. Before the first stage, every
 * player gets a random point from the early set every two seconds. Each call from LevelMoveing's
 * stages then gives every player a fixed point from that stage's array. The first stage call also
 * disables this component to stop the random updates.
 */
using UnityEngine;

public class SetRebirthPosition : MonoBehaviour {

  GameObject player1;
  GameObject player2;
  GameObject player3;
  GameObject player4;

	//战斗初期的重生点
	public Transform[] RebirthPosition1;

	//转动中的重生点
	public Transform[] RebirthPosition2;
	public Transform[] RebirthPosition3;
	public Transform[] RebirthPosition4;

  float timing = 2;

	// Use this for initialization
	void Start () {

    // FindWithTag returns null when no object has the tag, so the methods below skip missing
    // players.
    player1 = GameObject.FindWithTag("Player1");
    player2 = GameObject.FindWithTag("Player2");
    player3 = GameObject.FindWithTag("Player3");
    player4 = GameObject.FindWithTag("Player4");

	}
	
	// Update is called once per frame
	void Update () {
    // Every 2 s each player gets a new random respawn point, until the first stage fixes them.
    timing -= Time.deltaTime;
    if(timing<=0)
    {
      resetRebirthPosition1();
      timing = 2;
    }
	}

  public void resetRebirthPosition1()
  {
    
    if(player1!=null)
    player1.GetComponent<PlayerHealth>().setRebirthPosition(RebirthPosition1[Random.Range(0,7)]);
    if(player2!=null)
    player2.GetComponent<PlayerHealth>().setRebirthPosition(RebirthPosition1[Random.Range(0, 7)]);
    if(player3!=null)
    player3.GetComponent<PlayerHealth>().setRebirthPosition(RebirthPosition1[Random.Range(0, 7)]);
    if(player4!=null)
    player4.GetComponent<PlayerHealth>().setRebirthPosition(RebirthPosition1[Random.Range(0, 7)]);
  }

  public void setRebirthPosition2()
  {
    // The stages' points hold from here on, so the early random ones stop.
    enabled = false;
    if(player1 != null)
    player1.GetComponent<PlayerHealth>().setRebirthPosition(RebirthPosition2[0]);
    if(player2 != null)
    player2.GetComponent<PlayerHealth>().setRebirthPosition(RebirthPosition2[1]);
    if(player3 != null)
    player3.GetComponent<PlayerHealth>().setRebirthPosition(RebirthPosition2[2]);
    if(player4 != null)
    player4.GetComponent<PlayerHealth>().setRebirthPosition(RebirthPosition2[3]);
  }

  public void setRebirthPosition3()
  {
    if(player1 != null)
    player1.GetComponent<PlayerHealth>().setRebirthPosition(RebirthPosition3[0]);
    if(player2 != null)
    player2.GetComponent<PlayerHealth>().setRebirthPosition(RebirthPosition3[1]);
    if(player3 != null)
    player3.GetComponent<PlayerHealth>().setRebirthPosition(RebirthPosition3[2]);
    if(player4 != null)
    player4.GetComponent<PlayerHealth>().setRebirthPosition(RebirthPosition3[3]);
  }

  public void setRebirthPosition4()
  {
    if(player1 != null)
    player1.GetComponent<PlayerHealth>().setRebirthPosition(RebirthPosition4[0]);
    if(player2 != null)
    player2.GetComponent<PlayerHealth>().setRebirthPosition(RebirthPosition4[1]);
    if(player3 != null)
    player3.GetComponent<PlayerHealth>().setRebirthPosition(RebirthPosition4[2]);
    if(player4 != null)
    player4.GetComponent<PlayerHealth>().setRebirthPosition(RebirthPosition4[3]);
  }

}
