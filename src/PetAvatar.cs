using EasyMotion2D;
using UnityEngine;

/// <summary>
/// A pet's model shown in a UI texture (m_avatarTexture) by its sprite animation.
/// </summary>
[RequireComponent(typeof(SpriteAnimation))]
public class PetAvatar : MonoBehaviour
{
    public UITexture m_avatarTexture;

    /// <summary>
    /// Plays the model's clip; before and after name the clips around it, count its repeats.
    /// </summary>
    public void PlayAnimation(int id, string clip, string before, string after, int count)
    {
        GetComponent<SpriteAnimation>().Play(clip);
    }
}
