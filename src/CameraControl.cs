/*
 * Keeps a camera rig framing every active target in m_TargetTranform. Each physics step, Move
 * first recomputes m_DesiredPosition and damps the rig toward it. Zoom then damps the child
 * camera's orthographic size toward a value that FindRequireSize derives from that same position,
 * so Move must run before Zoom. SetStartPositionAndSize runs the same two steps with no damping.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CameraControl : MonoBehaviour {
	float m_ZoomSpeed=0f;
	float m_LimitDis=-25f;
	Camera m_Camera;
	public float m_DampTime=0.2f;
	public float m_ScreenEdgeBuffer=4f;
	public List<Transform> m_TargetTranform=new List<Transform>();
	Vector3 m_DesiredPosition;
	/// <summary>
	/// Carries SmoothDamp's velocity from one call to the next. This field and m_ZoomSpeed must
	/// persist as fields, or the damping would restart from rest on every step.
	/// </summary>
	Vector3 m_MoveVelocity;
	public float m_ZoomInSpeed=10f;
	public float m_ZoomOutSpeed=8f;
	// Use this for initialization
	void Awake () {
		m_Camera = GetComponentInChildren<Camera> ();
	}

	void Start () {
		
	}
	private void FixedUpdate(){
		Move ();
		Zoom ();
	}
	private void Move(){
		FindAveragePosition ();
		transform.position = Vector3.SmoothDamp (transform.position, m_DesiredPosition, ref m_MoveVelocity, m_DampTime);
	}

	private void FindAveragePosition(){
		int numTargets = 0;
		// The desired position takes the mean x and z of the active targets and the highest y.
		// Because maxY starts at 0, that height never drops below 0. With no active targets,
		// averagePos stays zero and the rig heads to the origin.
		float maxY = 0;
		Vector3 averagePos = new Vector3 ();
		for (int i = 0; i < m_TargetTranform.Count; i++) {
			
			if (!m_TargetTranform [i].gameObject.activeSelf) {
				
				continue;
			}
			maxY = m_TargetTranform [i].position.y > maxY ? m_TargetTranform [i].position.y : maxY;
			averagePos += m_TargetTranform [i].position;
			numTargets++;
		}
		if (numTargets > 0) {
			averagePos /= numTargets;

		}
		averagePos.y = maxY;
		m_DesiredPosition = averagePos;
	}

	private void Zoom(){
		float requiredSize = FindRequireSize ();
		m_Camera.orthographicSize = Mathf.SmoothDamp (m_Camera.orthographicSize, requiredSize,ref m_ZoomSpeed, m_DampTime);
	}

	private void ZoomByCameraDistance(){
		Vector3 centerPoint = Camera.main.WorldToScreenPoint (m_DesiredPosition);
		float middleX = centerPoint.x*0.5f;
		float middleY = centerPoint.y*0.5f;
		float rightmost = 0;
		float top = 0;
		for (int i = 0; i < m_TargetTranform.Count; i++) {
			Vector3 positionOfTarget = Camera.main.WorldToScreenPoint (m_TargetTranform [i].position);
			Vector3 dis = positionOfTarget - centerPoint;
			rightmost = Mathf.Max (rightmost, Mathf.Abs (dis.x));
			top = Mathf.Max (top, Mathf.Abs (dis.y));
		}
		if (rightmost>middleX||top>middleY) {
			if (rightmost - middleX>20||top-middleY>2) {
				m_Camera.transform.localPosition = new Vector3 (0,0, m_Camera.transform.localPosition.z-Time.deltaTime*m_ZoomOutSpeed);
			}
			
		} else {
			

			if (m_Camera.transform.localPosition.z<m_LimitDis){
				m_Camera.transform.localPosition = new Vector3 (0,0, m_Camera.transform.localPosition.z+Time.deltaTime*m_ZoomInSpeed);
			}
		}
	}

	private float FindRequireSize(){
		// Works in the rig's local space so offsets line up with the camera's screen axes.
		// Orthographic size is half the view height, so a horizontal offset is divided by the
		// aspect first. Example: with aspect 1.78, a target 8 right and 2 up gives max(2, 4.5) =
		// 4.5; the buffer of 4 makes 8.5, and the floor of 5 applies only when every target is
		// close.
		Vector3 desiredLocalPos = transform.InverseTransformPoint (m_DesiredPosition);
		float requiredSize = 0f;
		for (int i = 0; i < m_TargetTranform.Count; i++) {
			if (!m_TargetTranform [i].gameObject.activeSelf) {
				
				continue;
			}
			Vector3 targetLocalPos = transform.InverseTransformPoint (m_TargetTranform [i].position);
			Vector3 desiredPosToTarget = targetLocalPos - desiredLocalPos;
			requiredSize = Mathf.Max(requiredSize,Mathf.Abs(desiredPosToTarget.y));
			requiredSize = Mathf.Max (requiredSize, Mathf.Abs (desiredPosToTarget.x) / m_Camera.aspect);
		}
		requiredSize += m_ScreenEdgeBuffer;
		requiredSize = Mathf.Max (requiredSize, 5f);
		return requiredSize;
	}

	/// <summary>
	/// Snaps to the framed position and size with no damping, so a new round does not start with a
	/// glide.
	/// </summary>
	public void SetStartPositionAndSize(){
		FindAveragePosition ();
		transform.position = m_DesiredPosition;
		m_Camera.orthographicSize = FindRequireSize ();
	}
}
