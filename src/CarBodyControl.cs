/*
 * Tints every listed mesh part of a car body with the player's car material color, once, on the
 * body's first frame.
 */
using UnityEngine;

public class CarBodyControl : MonoBehaviour
{

    public int m_CarID; //车体的颜色ID

    public MeshRenderer[] m_CarParts;

    private bool m_HasChangedColor;

    public Transform[] m_WeaponsTransform;

    public CarWheelControl[] m_CarWheelControls;

    public Transform crashColliderTransform;


    void Update()
    {
        if (!m_HasChangedColor)
        {
            ChangeColor();
        }
    }

    private void ChangeColor()
    {
        for (int i = 0; i< m_CarParts.Length; i++)
        {
            // m_CarID is 1-based, so player 1 reads GameManager.m_CarMaterial[0].
            m_CarParts[i].materials[0].color = GameManager.m_CarMaterial[m_CarID-1].color;
        }
        m_HasChangedColor = true;
    }
}
