using UnityEngine;

/// <summary>
/// The chat window.
/// </summary>
public class ChatWindow : MonoBehaviour
{
}
