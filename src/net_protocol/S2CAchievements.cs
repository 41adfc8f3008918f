/*
 * Protobuf-net list of PBAchievement records, which stays empty when none are sent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CAchievements
    {
        [ProtoMember(1)]
        public List<PBAchievement> achievements = new List<PBAchievement>();
    }
}
