using System.IO;
using ProtoBuf;

/// <summary>
/// One message from the server: its id and its payload, from offset 0.
/// </summary>
public class CNetRecvMsg
{
    public int m_nMsgID;
    public MemoryStream m_DataMsg;

    public T DeSerializeProtocol<T>()
    {
        m_DataMsg.Position = 0;
        return Serializer.Deserialize<T>(m_DataMsg);
    }
}
