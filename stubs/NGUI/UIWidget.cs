// Stand-in for NGUI (Tasharen, 2.x, with the project's additions): the widgets hold their state
// (text, sprite, value, checked) and draw nothing; ToString gives that state for the host's screen.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int depth;
    public UIPanel panel;

    public float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }

    public Transform cachedTransform
    {
        get { return transform; }
    }

    public GameObject cachedGameObject
    {
        get { return gameObject; }
    }

    /// <summary>
    /// Empty in this stub; NGUI marks the widget for its panel to rebuild.
    /// </summary>
    public virtual void MarkAsChanged()
    {
    }

    public virtual void MakePixelPerfect()
    {
    }
}

public class UILabel : UIWidget
{
    public string text = string.Empty;
    public int lineWidth;
    public bool supportEncoding = true;

    public override string ToString()
    {
        return "UILabel \"" + text + "\"";
    }
}

public class UISprite : UIWidget
{
    public UIAtlas atlas;
    public string spriteName = string.Empty;
    public float fillAmount = 1f;

    public override string ToString()
    {
        return GetType().Name + " sprite=" + spriteName;
    }
}

public class UISlicedSprite : UISprite
{
}

public class UITexture : UIWidget
{
    public Material material;
    public string MaterialPath = string.Empty;

    public Texture mainTexture
    {
        get { return material != null ? material.mainTexture : null; }
        set
        {
            if (material == null)
            {
                material = new Material();
            }
            material.mainTexture = value;
        }
    }

    // The project's addition: loads the texture at path (ext names its file type).
    public Texture2D AysnLoadTex(string path, string ext)
    {
        return (Texture2D)Resources.Load(path, typeof(Texture2D));
    }

    public override string ToString()
    {
        return "UITexture " + (mainTexture != null ? mainTexture.name : "(none)");
    }
}

public class UIAtlas : MonoBehaviour
{
    public Material spriteMaterial;
    public string MaterialPath = string.Empty;

    public void MarkAsDirty()
    {
    }

    public bool IsNoLoaded()
    {
        return spriteMaterial == null;
    }
}

public class UIPanel : MonoBehaviour
{
    public bool ChangeMtl;
    public int depth;

    public Transform cachedTransform
    {
        get { return transform; }
    }

    public void Refresh()
    {
    }
}

public class UIRoot : MonoBehaviour
{
    public int manualHeight = 640;
}

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool sorted;
    public bool repositionNow;

    // Lays the active children out in a column, in name order when sorted.
    public void Reposition()
    {
        // This stub stacks active children downward by cellHeight, ignoring sorted and cellWidth,
        // unlike NGUI's UIGrid, which by default lays them in a row by cellWidth and sorts by name
        // when sorted.
        int i = 0;
        foreach (Transform child in transform)
        {
            if (child.gameObject.active)
            {
                child.localPosition = new Vector3(0f, -cellHeight * i++, child.localPosition.z);
            }
        }
        repositionNow = false;
    }
}
