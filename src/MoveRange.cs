using UnityEngine;

/// <summary>
/// The area of the Near layer of a level that characters and bullets may move in.
/// </summary>
public class MoveRange : MonoBehaviour
{
    public int left;
    public int right;
    public int top;
    public int bottom;
}
