/*
 * Moves the arena in three stages as the countdown drains. It reads GamePlayTimeing's remaining
 * time each frame and compares it with the starting time. At 75%, 50% and 20% remaining, a
 * coroutine sets new respawn points, plays the machine sound, starts the warning flash and raises
 * the music pitch. Two seconds later it sets a flag that makes Update slide the stage objects
 * toward their targets. The music volume also follows the music setting.
 */
using UnityEngine;
using System.Collections;

public class LevelMoveing : MonoBehaviour {

	float startTime;
	float timeing;
	int gamePlayProgress;
	float progressPercentage;
	bool[] isThingMoveing;

  public AudioSource machine;
  public AudioSource BGM;

	public GameObject[] movingObject;

	public Transform targetUp;
	public Transform targetDown;

	public float speed;

	// Use this for initialization
	void Start () {
		// The starting time is read in Start, before any countdown, so it holds the full match
		// length.
		startTime = GetComponent<GamePlayTimeing>().timeing;
		isThingMoveing = new bool[3];
    BGM.pitch = 1;
	}
	
	// Update is called once per frame
	void Update () {
		timeing = GetComponent<GamePlayTimeing>().timeing;

		// With a 300 s match, stage 0 starts at 225 s left, stage 1 at 150 s and stage 2 at 60 s.
		progressPercentage = timeing / startTime;

		// Each stage coroutine increments gamePlayProgress before its first yield, and
		// StartCoroutine runs it at once. The counter therefore rises in the same frame, so each
		// stage fires only once.
		if (progressPercentage <= 0.75 && gamePlayProgress <= 0)
		{
			Decision = Moveing0();
			StartCoroutine(Decision);
		}

		if (progressPercentage <= 0.5 && gamePlayProgress <= 1)
		{
			// Stopping the earlier coroutine ends it if it is still waiting out its 2 s delay.
			StopCoroutine(Decision);
			Decision = Moveing1();
			StartCoroutine(Decision);
		}

		if (progressPercentage <= 0.2 && gamePlayProgress <= 2)
		{
			StopCoroutine(Decision);
			Decision = Moveing2();
			StartCoroutine(Decision);
		}

		if (isThingMoveing[0])
		{
			movingObject[0].gameObject.transform.position =
			Vector3.MoveTowards(movingObject[0].gameObject.transform.position, targetDown.transform.position, speed * Time.deltaTime);
		}

    if (isThingMoveing[1])
    {
      movingObject[1].gameObject.transform.position =
      Vector3.MoveTowards(movingObject[1].gameObject.transform.position, targetDown.transform.position, speed * Time.deltaTime);
    }

    if (isThingMoveing[2])
    {
      // The last stage moves two objects, so movingObject needs at least four entries. Object 2
      // goes to the lower target and object 3 to the upper one.
      movingObject[2].gameObject.transform.position =
    Vector3.MoveTowards(movingObject[2].gameObject.transform.position, targetDown.transform.position, speed * Time.deltaTime);
      movingObject[3].gameObject.transform.position =
    Vector3.MoveTowards(movingObject[3].gameObject.transform.position, targetUp.transform.position, speed * Time.deltaTime);
    }

    if (GameManager.isOpenMX)
    {
      BGM.volume = 0.3f;
    }
    else
    {
      BGM.volume = 0f;
    }
	}

  void PlayMachineSound()
  {
    if (GameManager.isOpenFX)
    {
      machine.Play();
    }
  }

	System.Collections.IEnumerator Decision;
	public IEnumerator Moveing0()
	{
    gameObject.GetComponent<SetRebirthPosition>().setRebirthPosition2();
    PlayMachineSound();
    GetComponent<GamePlayTimeing>().StartFlash();
    BGM.pitch = 1.15f;
		gamePlayProgress++;
		// The 2 s wait lets the warning flash and sound play before anything moves.
		yield return new WaitForSeconds(2);
		isThingMoveing[0] = true;
	}

	public IEnumerator Moveing1()
	{
		gameObject.GetComponent<SetRebirthPosition>().setRebirthPosition3();
    PlayMachineSound();
    GetComponent<GamePlayTimeing>().StartFlash();
    BGM.pitch = 1.3f;
    gamePlayProgress++;
		yield return new WaitForSeconds(2);
		isThingMoveing[1] = true;
	}

	public IEnumerator Moveing2()
	{
		gameObject.GetComponent<SetRebirthPosition>().setRebirthPosition4();
    PlayMachineSound();
    GetComponent<GamePlayTimeing>().StartFlash();
    BGM.pitch = 1.5f;
    gamePlayProgress++;
		yield return new WaitForSeconds(2);
		isThingMoveing[2] = true;
	}

  
}
