using System.Collections.Generic;
using net_protocol;
using UnityEngine;

/// <summary>
/// Base of the scene controls of the halls (the city, the gang and king war battle halls): the
/// characters of the roles in the scene by role id, built by SceneControl at their city positions.
/// </summary>
public class HallControl : MonoBehaviour
{
    private Dictionary<long, ModelGameObject> m_dPlayers = new Dictionary<long, ModelGameObject>();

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

    /// <summary>
    /// The character of the local role at the client's position.
    /// </summary>
    protected void AddLocalPlayer()
    {
        S2CEnterData.RoleAttr role = Client.ClientRole;
        if ((role != null) && !m_dPlayers.ContainsKey(role.role_id))
        {
            m_dPlayers[role.role_id] = SceneControl.CreatePlayer(transform, role.role_id, role.level,
                                                                 Client.RoleBattle.Battle, Client.ClientPos, 2);
        }
    }

    /// <summary>
    /// The character of player at its city position, unless it is there already.
    /// </summary>
    protected void AddPlayer(PlayerAttr player)
    {
        if ((player != null) && !m_dPlayers.ContainsKey(player.role_id))
        {
            Vector3 pos = Vector3.zero;
            if (player.cityPosition != null)
            {
                pos.Set(player.cityPosition.x, player.cityPosition.y, player.cityPosition.z);
            }
            m_dPlayers[player.role_id] = SceneControl.CreatePlayer(transform, player.role_id, player.level,
                                                                   player.battle_attr, pos, 2);
        }
    }

    /// <summary>
    /// The role left the scene: its character goes.
    /// </summary>
    protected void RemovePlayer(long roleId)
    {
        ModelGameObject model;
        if (m_dPlayers.TryGetValue(roleId, out model))
        {
            m_dPlayers.Remove(roleId);
            Destroy(model.GObject);
        }
    }
}
