/*
 * Pauses and resumes play with Escape while a match is running, and handles the pause menu's
 * return and replay choices.
 */
using UnityEngine;

public class pause : MonoBehaviour
{

  public bool isPause;
  public GameObject pauseObj;

  void Start()
  {
  }

  void Update()
  {
    if (StartAndEnd.isPlaying)
    {
      if (Input.GetKeyDown(KeyCode.Escape))
      {
        SetPause();
      }
    }
  }

  public void SetPause()
  {
    isPause = !isPause;
    if (isPause)
    {
      // With timeScale at 0, Time.deltaTime is zero, so every countdown timer in the scene stops.
      Time.timeScale = 0f;
      pauseObj.SetActive(true);
    }

    if (!isPause)
    {
      Time.timeScale = 1f;
      pauseObj.SetActive(false);
    }

  }

  public void ClickOnTurnToMAinPage()
  {
    // The time scale must be restored before loading a scene, or the new scene would start frozen.
    Time.timeScale = 1f;
    // GameManager's lists are static and survive scene loads, so returning to the menu empties
    // them.
    GameManager.m_CarMaterial.Clear();
    GameManager.players.Clear();
    Application.LoadLevel(0);
  }

  /// <summary>
  /// Replaying keeps the player list but clears each player's statistics, then reloads the match
  /// scene at index 1.
  /// </summary>
  public void ClickOnPlayAgain()
  {
    for (int i = 0; i < GameManager.players.Count; i++)
    {
      GameManager.players[i].ResetPlayer();
    }
    Time.timeScale = 1f;
    Application.LoadLevel(1);
  }
}
