using UnityEngine;
using System.Collections.Generic;
using EasyMotion2D;

public class EffectNode
{
    public GameObject obj;

    public float fCurrentTime;
    public float fLength;

    public int depthOffset;
    public SpriteRenderer renderer;
    public string strComponent;
    public Transform transform;
    public float fOffsetX;
    public float fOffsetY;

    public SpriteAnimation animation;
    public string strAnimationName;
}

public class AttachManager : MonoBehaviour
{
    public List<EffectNode> m_Nodes = new List<EffectNode>();
    public SpriteRenderer m_BindRenderer;

    SpriteAnimation.SpriteAnimatonDelegate moveDelegate;
    SpriteRenderer spriteRenderer;

    /// <summary>
    /// Registers binderHandler for UpdateSprite events only once, guarded by the delegate being
    /// null, then disables this component so positioning happens only through that callback.
    /// </summary>
    void Start()
    {
        if (moveDelegate == null)
        {
            spriteRenderer = GetComponent<SpriteRenderer>();

            moveDelegate = new SpriteAnimation.SpriteAnimatonDelegate(this.binderHandler);
            GetComponent<SpriteAnimation>().AddComponentUpdateHandler(SpriteAnimationComponentUpdateType.UpdateSprite, moveDelegate);
        }

        enabled = false;
    }

    /// <summary>
    /// Unregisters the same delegate instance only if Start registered it.
    /// </summary>
    void OnDestroy()
    {
        if (moveDelegate != null)
            GetComponent<SpriteAnimation>().RemoveComponentUpdateHandler(SpriteAnimationComponentUpdateType.UpdateSprite, moveDelegate);
    }

    void binderHandler(SpriteAnimation ani)
    {
        // Runs after each sprite update, moving every node onto its named sprite component; nodes
        // whose component lookup returns null are skipped.
        foreach (EffectNode node in this.m_Nodes)
        {
            SpriteTransform binder = spriteRenderer.GetSpriteTransform(node.strComponent);
            if (binder == null)
                continue;

            // Effects
            Vector3 position = binder.position;

            // The X offset is added before scaling, so a mirrored scale flips both: position 2,
            // offset 1, scale -1 gives -3; Y is not scaled.
            position.x = (position.x + node.fOffsetX) * m_BindRenderer.localScale.x;
            position.y += node.fOffsetY;

            node.transform.position = transform.TransformPoint(position);
            node.renderer.localScale = m_BindRenderer.localScale;
            // depthOffset orders the effect relative to the bound renderer's depth.
            node.renderer.depth = m_BindRenderer.depth + node.depthOffset;
        }
    }
}
