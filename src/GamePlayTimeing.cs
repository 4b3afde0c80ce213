/*
 * Runs the match countdown, shows it as minutes and seconds, and drives a timed red warning flash
 * on demand. The timer only runs while StartAndEnd.isPlaying is true. When it reaches zero, the
 * first frame copies kill counts from KillScoreSystem into each player and scores them. Three
 * seconds later it asks StartAndEnd on the same object to end the game, which clears isPlaying and
 * stops this loop.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlayTimeing : MonoBehaviour
{  
  public Text m_miniuteText;
  public Text m_WarningText;
  public Image WarningSigns_1;
  public Image WarningSigns_2;

  /// <summary>
  /// Seconds left in the match. LevelMoveing reads this value every frame to work out stage
  /// progress.
  /// </summary>
  public  float timeing = 300; //计时
   /// <summary>
   /// Delay in seconds between scoring the players and calling EndTheGame.
   /// </summary>
   float m_FinishTimer = 3;
  bool isEnd;
  bool isFlashing;

  public float flashingTime;
  float flashingTimer;

  public Light radLight;


  void Start()
  {
    // All warning visuals start fully transparent and the light starts off, so nothing shows until
    // StartFlash.
    m_WarningText.color = new Color(1,0,0,0);
    WarningSigns_1.color = new Color(1,1,1,0);

    WarningSigns_2.color = new Color(1, 1, 1, 0);
    radLight.intensity = 0;
  }

  void Update()
  {
    if (StartAndEnd.isPlaying == true)
    {
      timeing -= Time.deltaTime;
      // TimeSpan splits the float into parts. For example, 125.4 s gives Minutes 2 and Seconds 5,
      // shown as "02:05".
      System.TimeSpan timeLeft = System.TimeSpan.FromSeconds(timeing);
      m_miniuteText.text = string.Format("{0:D2}:{1:D2}", timeLeft.Minutes, timeLeft.Seconds);

      if (isFlashing)
      {
        flashingTimer -= Time.deltaTime;
        // PingPong makes the light intensity sweep 0 to 8 and back. The colour values below sweep
        // 0 to 1 and back once a second.
        radLight.intensity = Mathf.PingPong(10*Time.time, 8);
        m_miniuteText.color = new Color(1, Mathf.PingPong(2*Time.time,1), Mathf.PingPong(2 * Time.time, 1), 1);
        m_WarningText.color = new Color(1, 0, 0, Mathf.PingPong(2 * Time.time, 1));
        WarningSigns_1.color = new Color(1, 1, 1, Mathf.PingPong(2 * Time.time, 1));
        WarningSigns_2.color = new Color(1, 1, 1, Mathf.PingPong(2 * Time.time, 1));
        // Once the flash window runs out, every visual goes back to its resting state: white time
        // text, with the warning text and signs hidden.
        if(flashingTimer <=0)
        {
          m_miniuteText.color = new Color(1, 1, 1, 1);
          m_WarningText.color = new Color(1, 0, 0, 0);
          WarningSigns_1.color = new Color(1, 1, 1, 0);
          WarningSigns_2.color = new Color(1, 1, 1, 0);
          isFlashing = false;
          radLight.intensity = 0;
        }
      }
      if (timeing<=0)
      {
        // The timer is clamped at zero so the display stays at 00:00 during the finish delay.
        timeing = 0;
        if (!isEnd)
        {
          CalculateEnd();
        }else
        {
          m_FinishTimer -= Time.deltaTime;
          if (m_FinishTimer<=0)
          {
            // EndTheGame sets isPlaying to false, so Update makes no further calls here.
            gameObject.GetComponent<StartAndEnd>().EndTheGame();
          }
        }
      }
    }
  }


  public void CalculateEnd()
  {
    isEnd = true;
    for (int i = 0; i < GameManager.players.Count; i++)
    {
      // Entry i of GameManager.players reads array slot i, which KillScoreSystem fills for player
      // number i+1.
      GameManager.players[i].m_PlayerKill = GetComponent<KillScoreSystem>().playerKills[i];
      GameManager.players[i].m_PlayerBeenKill = GetComponent<KillScoreSystem>().playerBeenKills[i];
      GameManager.players[i].GetScore();
    }
  }

  public void StartFlash()
  {
    // If this is called while a flash is already running, the flash window simply restarts from
    // its full length.
    flashingTimer = flashingTime;
    isFlashing = true;
    m_miniuteText.color = new Color(1, 1, 1, 1);
    m_WarningText.color = new Color(1, 0, 0, 1);
    WarningSigns_1.color = new Color(1, 1, 1, 1);
    WarningSigns_2.color = new Color(1, 1, 1, 1);
  }
}
