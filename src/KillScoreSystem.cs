/*
 * Keeps per-player kill and death tallies in four-slot arrays, indexed by player number minus one,
 * for GamePlayTimeing to copy out at the end.
 */
using UnityEngine;

public class KillScoreSystem : MonoBehaviour
{
  public int[] playerKills = new int[4];

  public int[] playerBeenKills = new int[4];

  public void addKill(int player,int kill)
  {
    // Player numbers start at 1, so any value of 0 or below is ignored and no slot changes.
    if(player>0)
    {
      playerKills[player-1] += kill;
    }
  }

  public void addBeenKill(int player ,int beenKill)
  {
    if (player>0)
    {
      playerBeenKills[player-1] += beenKill;
    }
  }
}
