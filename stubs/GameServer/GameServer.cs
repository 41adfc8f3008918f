// Stand-in for the game server: listens on loopback at the ports the server list names, speaks the
// client's framing (little-endian int32 length of what follows, int32 message id, payload), reports
// each request it receives (its NetOpcodes_C2SEnum name and decoded fields), and sends the client
// what it is told: a NetOpcodes_S2CEnum name, a protocol class or Us* struct name and the JSON of its
// fields, made into the real protobuf or struct bytes. It keeps no game rules and invents no answers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Threading;
using ProtoBuf;

public class GameServer : IDisposable
{
    static readonly Assembly s_Game = typeof(CClientSendMessage).Assembly;
    static readonly JsonSerializerOptions s_Json = new JsonSerializerOptions { IncludeFields = true };

    readonly List<TcpListener> m_Listeners = new List<TcpListener>();
    readonly Action<string> m_Report;
    TcpClient m_Client;

    public GameServer(Action<string> report)
    {
        m_Report = report;
    }

    public void Listen(int port)
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        m_Listeners.Add(listener);
        Thread accept = new Thread(() => Accept(listener, port));
        accept.IsBackground = true;
        accept.Start();
    }

    void Accept(TcpListener listener, int port)
    {
        try
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                m_Client = client;
                m_Report("server: client connected on port " + port);
                Thread receive = new Thread(() => Receive(client));
                receive.IsBackground = true;
                receive.Start();
            }
        }
        catch (Exception)
        {
        }
    }

    void Receive(TcpClient client)
    {
        try
        {
            BinaryReader reader = new BinaryReader(client.GetStream());
            while (true)
            {
                int length = reader.ReadInt32();
                int id = reader.ReadInt32();
                byte[] payload = reader.ReadBytes(length - 4);
                string name = OpcodeName(typeof(NetOpcodes_C2SEnum), id);
                m_Report("server: " + name + " " + Decode(name, payload));
            }
        }
        catch (Exception)
        {
            m_Report("server: client disconnected");
        }
    }

    // Sends a message: opcode is a NetOpcodes_S2CEnum name, type a net_protocol class or struct.
    public void Send(string opcode, string type, string json)
    {
        FieldInfo field = s_Game.GetType("NetOpcodes_S2CEnum").GetField(opcode);
        Type t = s_Game.GetType("net_protocol." + type) ?? s_Game.GetType(type);
        if (field == null || t == null)
        {
            throw new ArgumentException("unknown " + (field == null ? "message " + opcode : "type " + type));
        }
        object msg = JsonSerializer.Deserialize(string.IsNullOrEmpty(json) ? "{}" : json, t, s_Json);
        SendRaw((int)field.GetValue(null), Encode(msg));
        m_Report("server: sent " + opcode);
    }

    public static byte[] Encode(object msg)
    {
        if (msg.GetType().IsValueType)
        {
            return UsStructTo.StructToBytes(msg);
        }
        MemoryStream body = new MemoryStream();
        Serializer.NonGeneric.Serialize(body, msg);
        return body.ToArray();
    }

    public void SendRaw(int id, byte[] payload)
    {
        MemoryStream frame = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(frame);
        writer.Write(payload.Length + 4);
        writer.Write(id);
        writer.Write(payload);
        if (m_Client == null)
        {
            throw new InvalidOperationException("no client is connected");
        }
        m_Client.GetStream().Write(frame.ToArray(), 0, (int)frame.Length);
    }

    static string OpcodeName(Type table, int id)
    {
        foreach (FieldInfo f in table.GetFields(BindingFlags.Public | BindingFlags.Static))
        {
            if (f.Name != "MAX" && (int)f.GetValue(null) == id)
            {
                return f.Name;
            }
        }
        return id.ToString();
    }

    // The request's fields: by the protocol class named after the opcode (C2S_X_Y: C2SXY) when
    // there is one, else by field number from the protobuf wire format. A room broadcast is the
    // S2C message it carries (S2C_X_Y: the struct UsXY).
    static string Decode(string opcode, byte[] payload)
    {
        if (opcode == "C2S_ROOM_BROADCAST" && payload.Length >= 4)
        {
            string inner = OpcodeName(s_Game.GetType("NetOpcodes_S2CEnum"), BitConverter.ToInt32(payload, 0));
            Type us = s_Game.GetTypes().FirstOrDefault(t => string.Equals(t.Name, "Us" + inner.Substring(4).Replace("_", ""), StringComparison.OrdinalIgnoreCase));
            if (us != null)
            {
                return inner + " " + JsonSerializer.Serialize(UsStructTo.BytesToStuct(payload.Skip(4).ToArray(), us), us, s_Json);
            }
        }
        string className = "C2S" + opcode.Substring(opcode.IndexOf('_') + 1).Replace("_", "");
        foreach (Type t in s_Game.GetTypes())
        {
            if (t.Namespace == "net_protocol" && string.Equals(t.Name, className, StringComparison.OrdinalIgnoreCase))
            {
                return JsonSerializer.Serialize(Serializer.NonGeneric.Deserialize(t, new MemoryStream(payload)), t, s_Json);
            }
        }
        return Wire(payload);
    }

    static string Wire(byte[] data)
    {
        StringBuilder sb = new StringBuilder("{");
        int pos = 0;
        while (pos < data.Length)
        {
            ulong key = Varint(data, ref pos);
            sb.Append(sb.Length > 1 ? ", " : string.Empty).Append(key >> 3).Append(": ");
            switch ((int)(key & 7))
            {
                case 0:
                    sb.Append((long)Varint(data, ref pos));
                    break;
                case 1:
                    sb.Append(BitConverter.ToInt64(data, pos));
                    pos += 8;
                    break;
                case 5:
                    sb.Append(BitConverter.ToSingle(data, pos));
                    pos += 4;
                    break;
                case 2:
                    int len = (int)Varint(data, ref pos);
                    byte[] part = new byte[len];
                    Array.Copy(data, pos, part, 0, len);
                    pos += len;
                    string text = Encoding.UTF8.GetString(part);
                    bool printable = text.All(c => c >= ' ' && c != '\ufffd');
                    sb.Append(printable ? "\"" + text + "\"" : Wire(part));
                    break;
                default:
                    return sb.Append("?}").ToString();
            }
        }
        return sb.Append("}").ToString();
    }

    static ulong Varint(byte[] data, ref int pos)
    {
        ulong value = 0;
        for (int shift = 0; pos < data.Length; shift += 7)
        {
            byte b = data[pos++];
            value |= (ulong)(b & 0x7f) << shift;
            if (b < 0x80)
            {
                break;
            }
        }
        return value;
    }

    public void Dispose()
    {
        foreach (TcpListener l in m_Listeners)
        {
            l.Stop();
        }
        if (m_Client != null)
        {
            m_Client.Close();
        }
    }
}
