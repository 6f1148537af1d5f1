/*
 * Keeps a long-lived HTTP connection to a push server over HTTPSocket and sends one GET that
 * subscribes to a set of channels. It decodes each data chunk as a Push_Base envelope and passes
 * the inner payload to the callback registered for its PushType. Init must run before OpenSocket,
 * since it parses host and port and registers the ping handler. Update must be called regularly:
 * it closes the socket when no ping has arrived for 90 seconds and reopens it when a scheduled
 * reconnect falls due, 5 seconds after a failure or close.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using ProtoBuf;
using Spark;
using System.Net.Sockets;

/// <summary>
/// Pairs the payload type to deserialize with the callback that receives the decoded message.
/// </summary>
public class HttpPushRegisterInfo
{
    public HttpPushRegisterInfo(Type push_type, PushCallback cb)
    {
        mPushType = push_type;
        mCallBack = cb;
    }

    public Type mPushType;
    public PushCallback mCallBack;
}

public class HttpPush : EventDispatcher
{
    string chatServer;
    string host;
    int port;
    public int pushPos;
    HTTPSocket socket;
    int mLastRecivePingTime;
    int mReconnectTime;
    /// <summary>
    /// Inserted after ".b" in several channel names in ChannelStr.
    /// </summary>
    int cacheCount = 10;
    /// <summary>
    /// Milliseconds without a ping, measured against Environment.TickCount, before the socket
    /// counts as timed out; 90000 is 90 seconds.
    /// </summary>
    int mTimeOutTime = 90000;
    int mReconnectTimeDiff = 5000;
    private NetManager mParent;
    /// <summary>
    /// True from OpenSocket until Close; reconnect schedules nothing while it is false, so Close
    /// stops automatic reconnects.
    /// </summary>
    bool connecting;
    private Dictionary<PushType, HttpPushRegisterInfo> m_pushtypes = new Dictionary<PushType, HttpPushRegisterInfo>();
    IFaction mFactionModule;

    public HttpPush(NetManager parent)
    {
        socket = new HTTPSocket();
        socket.AddEventListener(SocketEvent.CONNECT_SUCCESS, socketEventHandler, 1);
        socket.AddEventListener(SocketEvent.CONNECT_FAILED, socketEventHandler, 1);
        socket.AddEventListener(SocketEvent.CLOSE, socketEventHandler, 1);
        socket.AddEventListener(SocketEvent.DATA, socketEventHandler, 1);
        mParent = parent;
    }

    public void RegisterPushMessage(PushType type, Type push_type, PushCallback cb)
    {
        HttpPushRegisterInfo info = new HttpPushRegisterInfo(push_type, cb);
        if (info != null)
        {
            // Dictionary.Add throws ArgumentException for a PushType that is already registered;
            // Init registers PT_Ping, so calling Init twice throws.
            m_pushtypes.Add(type, info);
        }
    }

    public void Update()
    {
        int current = Environment.TickCount;

        // A zero timestamp means the timer is not armed; e.g. a last ping at tick 1000000 and a
        // current tick of 1090000 give a difference of 90000, which triggers the timeout.
        if (mLastRecivePingTime != 0)
        {
            int timeDiff = current - mLastRecivePingTime;
            if (timeDiff >= mTimeOutTime)
            {
                socketTimeout();
            }
        }

        if (mReconnectTime != 0)
        {
            if (mReconnectTime <= current)
            {
                OpenSocket();
            }
        }
    }

    public void Init(String chatServer, int pushPos, IFaction factionModule)
    {
        this.chatServer = chatServer;
        this.pushPos = pushPos;
        // Only a value with exactly one colon sets host and port; otherwise both keep their
        // earlier values. Convert.ToInt32 throws FormatException for a non-numeric port.
        String[] nodes = chatServer.Split(':');
        if (nodes.Length == 2)
        {
            host = nodes[0];
            port = Convert.ToInt32(nodes[1]);
        }
        LogWrapper.LogInfo("Http Init -> Host:" + host + ", Port:" + port);
        RegisterPushMessage(PushType.PT_Ping, typeof(message.Push_Ping), OnPushPingCallback);
        mFactionModule = factionModule;
    }

    void OnPushPingCallback(IExtensible retMsg)
    {
        message.Push_Ping received_msg = retMsg as message.Push_Ping;
        // Each ping restarts the timeout window and updates the server time.
        mLastRecivePingTime = Environment.TickCount;
        TimeUtil.SetServerTime((int)received_msg.serverTime);
    }

    public void OpenSocket()
    {
        connecting = true;
        socket.Connect(host, port);
        // Clearing the due time stops Update from reopening the socket again on later frames.
        mReconnectTime = 0;
    }
    public void CloseSocket()
    {
        // Zeroing the ping time disarms the timeout check in Update.
        mLastRecivePingTime = 0;
        socket.Close();
    }
    public void Close()
    {
        connecting = false;
        mReconnectTime = 0;
        CloseSocket();
    }
    public bool IsSocketConnected()
    {
        return socket.connected;
    }

    string ChannelStr
    {
        get
        {
            if (mParent.PlayerId > 0)
            {
                string unionChannelStr = string.Empty;
                if (mParent.PlayerId > 0)
                {
                    unionChannelStr = string.Format("/{0}union{1}.b{2}", chatServer.Split('.')[0], mParent.PlayerId, cacheCount);
                }
                // With prefix P (chatServer up to its first dot), PlayerId 42, cacheCount 10 and
                // faction id 7 this gives
                // "/sub/Pworld.b10/Puser42/Ppay42.b10/Pping/Punion42.b10/Pguild7.b10/Psystem";
                // with PlayerId 0 or below the path is empty.
                string systemSendChannel = string.Format("/sub/{0}world.b{1}/{0}user{2}/{0}pay{2}.b{1}/{0}ping{3}/{0}guild{4}.b{1}/{0}system",chatServer.Split('.')[0],cacheCount,mParent.PlayerId,unionChannelStr,mFactionModule.mFactionId);
                return systemSendChannel;
            }
            return string.Empty;
        }
    }

    void OnConnectSucess()
    {
        string cStr = ChannelStr;

        LogWrapper.LogInfo("Connected:", cStr);

        LogWrapper.LogInfo("Socket: Connected: " + cStr);

        // A plain HTTP/1.1 GET with keep-alive; the pushes then arrive on this same socket as DATA
        // events.
        String data = "GET " + cStr + " HTTP/1.1 \r\n";
        data += "Host: " + host + "\r\n";
        data += "Accept-Charset: UTF-8,*;q=0.5\r\n";
        data += "Connection: Keep-Alive\r\n";
        data += "Cache-Control: no-cache\r\n";
        data += "\r\n";

        Byte[] buf = Encoding.UTF8.GetBytes(data);
        socket.Send(buf, 0, buf.Length);

        // Starts the ping timeout window from the moment the subscription is sent.
        mLastRecivePingTime = Environment.TickCount;
    }

    void OnRecivedData(byte[] data)
    {
        MemoryStream buffer = new MemoryStream(data);
        message.Push_Base base_msg = Serializer.NonGeneric.Deserialize(typeof(message.Push_Base), buffer) as message.Push_Base;
        PushType type = (PushType)base_msg.type;
        // Login pushes are always handled and do not move pushPos; any other push is handled only
        // when its v is above pushPos, which then advances. With pushPos 5, v 5 is dropped and v 6
        // is handled, setting pushPos to 6. Types with no registered handler still advance
        // pushPos.
        if (type == PushType.PT_Login || pushPos < base_msg.v)
        {
            if (type != PushType.PT_Login)
            {
                pushPos = (int)base_msg.v;
            }
            MemoryStream one_buffer = new MemoryStream(base_msg.data);
            HttpPushRegisterInfo info;
            m_pushtypes.TryGetValue(type, out info);
            if (info != null)
            {
                Object push_obj = Serializer.NonGeneric.Deserialize(info.mPushType, one_buffer);
                IExtensible push_msg = push_obj as IExtensible;
                info.mCallBack(push_msg);
            }
        }
    }
    void OnSocketError()
    {
        reconnect();
    }

    void socketEventHandler(SparkEvent evt)
    {
        SocketEvent e = (SocketEvent)evt;
        try
        {
            if (e.type == SocketEvent.CONNECT_SUCCESS)
            {
                OnConnectSucess();
            }
            else if (e.type == SocketEvent.DATA)
            {
                LogWrapper.LogInfo("recive push data");
                // DATA events that arrive once the socket reports not connected are dropped.
                if (!socket.connected)
                    return;
                OnRecivedData(e.data.GetBytes());
            }
            else if (e.type == SocketEvent.CONNECT_FAILED || e.type == SocketEvent.CLOSE)
            {
                LogWrapper.LogInfo("Disconnected", e.type);
                reconnect();
            }
        }
        catch (Exception ex)
        {
            // Exceptions from decoding or from a push callback are caught and logged here, so they
            // do not propagate out of the socket's event dispatch.
            LogWrapper.LogError("push exception : data : " + e.data + " exception stack : " + ex.StackTrace);
        }
    }

    void reconnect()
    {
        LogWrapper.LogInfo("Socket: reconnect");
        if (!connecting)
        {
            return;
        }
        // Schedules a reopen 5 seconds ahead; Update calls OpenSocket once the tick count reaches
        // it.
        mReconnectTime = Environment.TickCount + mReconnectTimeDiff;
    }

    void socketTimeout()
    {
        LogWrapper.LogInfo("Socket: ping timeout. Reconecting...");
        // Closes before scheduling, which also disarms the ping timer until the next connection.
        CloseSocket();
        reconnect();
    }
}
