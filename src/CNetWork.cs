/*
 * Keeps at most one live connection. Connect closes any previous one, then starts a background
 * thread that reads frames from its own socket, while sending and dispatching run on the caller's
 * thread. The queue of received messages also serves as the lock for itself and for the lost flag.
 * The receive thread queues messages or flags a loss only while its socket is still m_Socket, so
 * late data from a closed connection is dropped. Update must be called regularly: it dispatches
 * all queued messages first and then reports a loss once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// The TCP connection to the game server. A frame is a little-endian int32 length of what follows,
/// an int32 message id, then the payload (protobuf, or a fixed-layout struct's bytes). A receive
/// thread queues the server's messages; Update hands them to the handler on the main thread.
/// </summary>
public class CNetWork
{
    /// <summary>
    /// Null when not connected. The receive thread compares its own socket with this field under
    /// the lock.
    /// </summary>
    private TcpClient m_Socket;
    private readonly Queue<CNetRecvMsg> m_Received = new Queue<CNetRecvMsg>();
    private ILogicHandleMessage m_Handler;
    /// <summary>
    /// Set by the receive thread or by a failed send. Update acts on it only once the queue is
    /// empty.
    /// </summary>
    private bool m_Lost;

    public bool IsConnected
    {
        get { return m_Socket != null; }
    }

    public void SetHandleMessage(ILogicHandleMessage handler)
    {
        m_Handler = handler;
    }

    public void Connect(string ip, ushort port)
    {
        // Closing first means the old receive thread can no longer feed this connection's queue.
        DisConnect();
        TcpClient socket = new TcpClient();
        try
        {
            socket.Connect(ip, port);
        }
        catch (SocketException e)
        {
            Debug.LogWarning("connect " + ip + ":" + port + " failed: " + e.Message);
            // A failed connect raises NetDisconnect at once, on the caller's thread, and leaves
            // m_Socket null.
            Client.DoNetDisconnect();
            return;
        }
        m_Socket = socket;
        Thread receive = new Thread(Receive);
        // A background thread does not keep the process alive.
        receive.IsBackground = true;
        receive.Start(socket);
    }

    public void DisConnect()
    {
        if (m_Socket != null)
        {
            // Closing makes the old thread's blocked read throw. Because that socket is no longer
            // m_Socket, the old thread flags nothing.
            m_Socket.Close();
            m_Socket = null;
        }
        lock (m_Received)
        {
            // Messages the old connection received but Update has not dispatched are discarded
            // here.
            m_Received.Clear();
            m_Lost = false;
        }
    }

    private void Receive(object state)
    {
        TcpClient socket = (TcpClient)state;
        try
        {
            BinaryReader reader = new BinaryReader(socket.GetStream());
            while (true)
            {
                // The length covers the id and the payload: a length of 10 means a 4-byte id
                // followed by 6 payload bytes.
                int length = reader.ReadInt32();
                CNetRecvMsg msg = new CNetRecvMsg();
                msg.m_nMsgID = reader.ReadInt32();
                byte[] payload = reader.ReadBytes(length - 4);
                // ReadBytes returns fewer bytes at the end of the stream, so a cut-off frame ends
                // the loop just as a closed socket does.
                if (payload.Length != length - 4)
                {
                    throw new EndOfStreamException();
                }
                msg.m_DataMsg = new MemoryStream();
                msg.m_DataMsg.Write(payload, 0, payload.Length);
                msg.m_DataMsg.Position = 0;
                lock (m_Received)
                {
                    if (socket == m_Socket)
                    {
                        m_Received.Enqueue(msg);
                    }
                }
            }
        }
        catch (Exception)
        {
            lock (m_Received)
            {
                if (socket == m_Socket)
                {
                    m_Lost = true;
                }
            }
        }
    }

    /// <summary>
    /// Dispatches the received messages in order; a lost connection raises NetDisconnect after them.
    /// </summary>
    public void Update()
    {
        while (true)
        {
            CNetRecvMsg msg = null;
            bool lost = false;
            // The lock is held only long enough to take one item. The handler runs outside it, so
            // the handler may send or disconnect.
            lock (m_Received)
            {
                if (m_Received.Count > 0)
                {
                    msg = m_Received.Dequeue();
                }
                else if (m_Lost)
                {
                    // A loss is reported only after every message received before it has been
                    // dispatched.
                    lost = true;
                }
            }
            if (msg != null)
            {
                // With no handler set, messages are dequeued and dropped.
                if (m_Handler != null)
                {
                    m_Handler.ClientHandleMessage(msg);
                }
                continue;
            }
            if (lost)
            {
                // DisConnect clears m_Lost, so NetDisconnect is raised only once per loss.
                DisConnect();
                Client.DoNetDisconnect();
            }
            return;
        }
    }

    public void SendNetMessage<T>(int opcode, T msg)
    {
        MemoryStream body = new MemoryStream();
        Serializer.Serialize(body, msg);
        SendNetBytes(opcode, body.ToArray());
    }

    public void SendNetEmptyMessage(int opcode)
    {
        SendNetBytes(opcode, new byte[0]);
    }

    public void SendNetBytes(int opcode, byte[] payload)
    {
        if (m_Socket == null)
        {
            Debug.LogWarning("not connected: message " + opcode + " dropped");
            return;
        }
        MemoryStream frame = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(frame);
        // BinaryWriter writes little-endian. An empty payload gives an 8-byte frame: the length 4,
        // then the opcode.
        writer.Write(payload.Length + 4);
        writer.Write(opcode);
        writer.Write(payload);
        try
        {
            // GetBuffer can be longer than the data written, so frame.Length bounds the write.
            m_Socket.GetStream().Write(frame.GetBuffer(), 0, (int)frame.Length);
        }
        catch (Exception e)
        {
            Debug.LogWarning("send " + opcode + " failed: " + e.Message);
            // The next Update reports a failed send the same way as a lost connection.
            lock (m_Received)
            {
                m_Lost = true;
            }
        }
    }
}
