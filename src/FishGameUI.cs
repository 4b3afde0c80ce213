/*
 * Runs the results screen. Start first snapshots GameManager.players, then sorts that shared list
 * by score, highest first, and fills one row per player with head sprite, kills and deaths. The
 * buttons either quit, clear the shared lists and load the scene at build index 0, or restore the
 * snapshot and reload scene 1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class FishGameUI : MonoBehaviour {
	public GameObject[] places;
	public Image[] headimages;
	public Sprite[] headSprites;
	public Text[] killNumbersText;
	public Text[] beenKillNumbersText;
	public AudioSource m_ClickSound;
	public AudioSource m_BackSound;
	List<PlayerInfor> m_OldPlayerInfor = new List<PlayerInfor> ();
	// Use this for initialization
	void Start () {
		SetOldPlayersInfor ();
		ResetPlaces ();
	}
	
	// Update is called once per frame
	void Update () {
		if (GameManager.isOpenMX)
			m_BackSound.volume = 0.3f;
		else
			m_BackSound.volume = 0f;
	}

	void ResetPlaces(){
		
		SortPlayByScore ();
		for (int i = 0; i < GameManager.players.Count; i++) {
			places [i].SetActive (true);
			// Colour numbers start at 1, so colour 2 uses headSprites[1].
			headimages [i].sprite = headSprites [GameManager.players [i].m_PlayerColorNumber - 1];
			killNumbersText [i].text = GameManager.players [i].m_PlayerKill.ToString();
			beenKillNumbersText [i].text = GameManager.players [i].m_PlayerBeenKill.ToString();
		}
	}
	void SortPlayByScore(){
		// An in-place bubble sort into descending order; equal scores are never swapped. Example:
		// scores 3, 7, 5 become 7, 3, 5 and then 7, 5, 3 within the first pass.
		int noSortNum=0; 
		for ( int i = 0;i<GameManager.players.Count-1;i++)
		{ 
			noSortNum++; 
			for(int j=0;j<GameManager.players.Count-noSortNum;j++){ 
				if ( GameManager.players[ j ].m_PlayerScore<GameManager.players[ j+1 ].m_PlayerScore)
				{ 
					PlayerInfor temp=GameManager.players [j ];
					GameManager.players [j]=GameManager.players[ j+1];
					GameManager.players [j+1]=temp;
				} 
			}
		}
	}

	public void ClickOnQuit(){
		ClickOnPlaySound ();
		Application.Quit ();
	}

	public void ClickOnTurnToMAinPage(){
		ClickOnPlaySound ();
		GameManager.m_CarMaterial.Clear ();
		GameManager.players.Clear ();
		Application.LoadLevel (0);
	}
	public void ClickOnPlayAgain(){
		GameManager.players.Clear ();
		// The snapshot keeps the order from before sorting, and each player is reset before it is
		// re-added.
		for (int i = 0; i < m_OldPlayerInfor.Count; i++) {
			m_OldPlayerInfor[i].ResetPlayer ();
			GameManager.players.Add (m_OldPlayerInfor[i]);
		}
		Application.LoadLevel (1); 
	}

	void ClickOnPlaySound()
	{
		if(GameManager.isOpenFX)
			m_ClickSound.Play ();
	}

	void SetOldPlayersInfor(){
		
		if (m_OldPlayerInfor.Count > 0) {
			m_OldPlayerInfor.Clear ();
			
		}
		for (int i = 0; i < GameManager.players.Count; i++) {
			m_OldPlayerInfor.Add (GameManager.players [i]);
			
		}
	}
}
