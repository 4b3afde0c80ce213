/*
 * Spawns one player object per entry in the static players list, which outlives scene loads, and
 * registers each one with the camera rig.
 */
using System.Collections.Generic;
using UnityEngine;
//用来生成玩家信息，玩家设置等
public class GameManager : MonoBehaviour {
	public GameObject m_player;
	private CameraControl m_CameraControl;
	public GameObject[] m_PlayerPlaces;
	public GameObject[] m_Marks;
	public GameObject[] m_PlayerUIs,m_trackingLights;
	public static List<PlayerInfor> players=new List<PlayerInfor>();
	public static List<Material> m_CarMaterial=new List<Material>();
	public static bool isOpenMX=true,isOpenFX=true;

	private void Awake(){
		m_CameraControl = GameObject.FindGameObjectWithTag ("CameraPlace").GetComponent<CameraControl> ();
		// m_Marks, m_PlayerUIs, m_trackingLights and m_PlayerPlaces are indexed by player, so each
		// needs at least players.Count entries.
		for (int i = 0; i < players.Count; i++) {
			//使用mark以区分玩家信息
			m_Marks[i].SetActive(true);
			CreateNewPlayer (i);
			m_PlayerUIs[i].SetActive (true);
			m_trackingLights [i].SetActive (true);
		}



	}

	private void CreateNewPlayer(int i){
		
		var go = Instantiate(m_player,m_PlayerPlaces[i].transform .position ,m_PlayerPlaces[i].transform.localRotation )as GameObject;
		//将所有玩家放进cameraControl
		m_CameraControl.m_TargetTranform.Add(go .transform);
		go.GetComponent<PlayerMovement> ().m_PlayerNumber = i + 1;
		// Player n gets the tag "Player" + n, the tag that turrets and missiles look up.
		go.gameObject.tag = "Player" + (i + 1);
	}
}
