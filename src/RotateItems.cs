using UnityEngine;

public class RotateItems : MonoBehaviour {

    /// <summary>
    /// Degrees per second around each of the three axes, applied one after another so the spin
    /// tumbles.
    /// </summary>
    private float m_RotateSpeed = 40;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(Vector3.up * Time.deltaTime * m_RotateSpeed);
        transform.Rotate(Vector3.right * Time.deltaTime * m_RotateSpeed);
        transform.Rotate(Vector3.forward * Time.deltaTime * m_RotateSpeed);
	}
}
