using UnityEngine;

/// <summary>
/// The camera of a level (the object named Camera2D): its position and the size of the screen it
/// shows.
/// </summary>
public class Camera2D : MonoBehaviour
{
    public float screenWidth = Screen.width;
    public float screenHeight = Screen.height;
}
