using UnityEngine;

/// <summary>
/// A background layer of a level that moves slower than the camera (by these parts of the camera's
/// move).
/// </summary>
public class Scroll : MonoBehaviour
{
    public float m_ScrollSpeedX;
    public float m_ScrollSpeedY;
}
