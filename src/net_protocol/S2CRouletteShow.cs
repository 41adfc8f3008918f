/*
 * Protobuf message with five ints, score, pos, freeTime, cost and maxPayTime (fields 1 to 5), then
 * a repeated list of the nested ItemList type (field 6); ItemList declares no fields, and the list
 * starts empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CRouletteShow
    {
        [ProtoMember(1)]
        public int score;
        [ProtoMember(2)]
        public int pos;
        [ProtoMember(3)]
        public int freeTime;
        [ProtoMember(4)]
        public int cost;
        [ProtoMember(5)]
        public int maxPayTime;
        [ProtoMember(6)]
        public List<ItemList> itemList = new List<ItemList>();

        [ProtoContract]
        public class ItemList
        {
        }
    }
}
