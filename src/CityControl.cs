using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scene control of the city (hall) scene while it exists: the characters of the roles in it,
/// by role id.
/// </summary>
public class CityControl : MonoBehaviour
{
    public static CityControl mSelf;

    private Dictionary<long, ModelGameObject> m_dPlayers = new Dictionary<long, ModelGameObject>();

    public static CityControl GetCitySceneControl()
    {
        return mSelf;
    }

    void Awake()
    {
        mSelf = this;
    }

    void OnDestroy()
    {
        if (mSelf == this)
        {
            mSelf = null;
        }
    }

    public Dictionary<long, ModelGameObject> Players
    {
        get { return m_dPlayers; }
    }

    /// <summary>
    /// The character of role roleId, or null.
    /// </summary>
    public ModelGameObject GetGameObject(long roleId)
    {
        ModelGameObject model;
        m_dPlayers.TryGetValue(roleId, out model);
        return model;
    }
}
