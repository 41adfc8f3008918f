/*
 * Protobuf-net world-rank award settings: an info text, two key strings, three step lists of
 * PBWorldRankAward bands and a list of PBWorldRankPointParam bands. Each list is created empty, so
 * a step missing from the data is an empty list, not null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBWorldRankAwardConf
    {
        [ProtoMember(1)]
        public string info;
        [ProtoMember(2)]
        public string key1;
        [ProtoMember(3)]
        public string key2;
        [ProtoMember(4)]
        public List<PBWorldRankAward> step1award = new List<PBWorldRankAward>();
        [ProtoMember(5)]
        public List<PBWorldRankAward> step2award = new List<PBWorldRankAward>();
        [ProtoMember(6)]
        public List<PBWorldRankAward> step3award = new List<PBWorldRankAward>();
        [ProtoMember(7)]
        public List<PBWorldRankPointParam> pointparam = new List<PBWorldRankPointParam>();
    }
}
