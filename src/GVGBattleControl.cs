using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scene control of the GvG (kingdom) battle hall scene while it exists: the characters of the
/// roles in it, by role id.
/// </summary>
public class GVGBattleControl : MonoBehaviour
{
    private static GVGBattleControl s_Self;

    private Dictionary<long, ModelGameObject> m_dPlayers = new Dictionary<long, ModelGameObject>();

    public static GVGBattleControl GetGvGBattleControl()
    {
        return s_Self;
    }

    void Awake()
    {
        s_Self = this;
    }

    void OnDestroy()
    {
        if (s_Self == this)
        {
            s_Self = null;
        }
    }

    public Dictionary<long, ModelGameObject> Players
    {
        get { return m_dPlayers; }
    }

    /// <summary>
    /// The character of the local role.
    /// </summary>
    public ModelGameObject LocalPlayer
    {
        get { return GetGameObject(Client.ClientRole.role_id); }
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
