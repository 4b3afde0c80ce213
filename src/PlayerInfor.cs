/*
 * Holds one player's identity, appearance and match statistics. It is a plain class, not a
 * component, and is kept in GameManager.players.
 */
using UnityEngine;

public class PlayerInfor {

  public int m_PlayerNumber;
  public int m_PlayerUINumber;
  public int m_PlayerColorNumber;
  public int m_PlayerWeaponNumber;
  public Material m_PlayerMaterial;

  public int m_PlayerScore;

  public int m_PlayerKill;

  public int m_PlayerTotalMoney;

  public int m_PlayerBeenKill;

  public int m_PlayerPlace;

  public int m_MaxAmo;

  public int m_CurAmo;

  public void GetScore()
  {
    // Integer division drops any remainder. For example, 5 kills and 3 deaths gives 5 - 1 = 4.
    m_PlayerScore = m_PlayerKill - (m_PlayerBeenKill /2);
  }

  /// <summary>
  /// Only per-match statistics are cleared. The player number, UI number, colour and material stay,
  /// so a replay keeps the same setup.
  /// </summary>
  public void ResetPlayer()
  {
    m_PlayerWeaponNumber = 0;
    m_PlayerScore = 0;
    m_PlayerKill = 0;
    m_PlayerTotalMoney = 0;
    m_PlayerBeenKill = 0;
    m_PlayerPlace = 0;
    m_MaxAmo = 0;
    m_CurAmo = 0;
  }
}
