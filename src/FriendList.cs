using System.Collections.Generic;
using net_protocol;

/// <summary>
/// The role's friends as the server sent them, one entry per role id.
/// </summary>
public class FriendList
{
    public List<PBFriend> Friends = new List<PBFriend>();

    public void InitFriendList(S2CFriendList list)
    {
        Friends = list.friends;
    }

    /// <summary>
    /// A friend already in the list is replaced.
    /// </summary>
    public void Addfriend(PBFriend friend)
    {
        Friends.RemoveAll(f => f.role_id == friend.role_id);
        Friends.Add(friend);
    }

    public void RemoveFriend(PBLong roleId)
    {
        Friends.RemoveAll(f => f.role_id == roleId.long_value);
    }

    /// <summary>
    /// A friend's changed record replaces the one held; a role that is not a friend is ignored.
    /// </summary>
    public void HandleFriendBroadCast(PBFriendBroadcast broadcast)
    {
        for (int i = 0; i < Friends.Count; ++i)
        {
            if (Friends[i].role_id == broadcast.friend.role_id)
            {
                Friends[i] = broadcast.friend;
            }
        }
    }
}
