/*
 * Sends protobuf requests to an HTTP game server through Unity WWW objects and routes the replies
 * back to per-type callbacks. RegisterMessage maps each request type to a response type, a call
 * name and a callback. SendRequest serializes the message, gzips it if large, encrypts it and
 * builds a URL from the server address and session properties, then queues a SendRequestInfo. The
 * owner's Update polls that queue through CheckTimeOut, which hands each request to reply
 * decoding, error callbacks or timeout handling. Push messages are delegated to an HttpPush
 * instance that shares this manager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using System.IO;
using ProtoBuf;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using System.IO.Compression;


public class NetManager {
    public delegate int GetGuidStep();
    public delegate void OnGuidStepSave();
    public delegate void OnPulishError(int error_code);
    public delegate void OnRequestEventHandler(SendRequestInfo req);
    public delegate void OnRequestTimeLong();

    /// <summary>
    /// Invoked for non-ignored requests that time out or whose WWW reports an error; the handler
    /// may call ResendRequest to queue a fresh attempt.
    /// </summary>
    public OnRequestEventHandler RequestTimeOutFunc;
    /// <summary>
    /// Fires once each time CheckTimeOut moves from not busy to busy, i.e. a non-ignored request
    /// has waited longer than m_TTA.
    /// </summary>
    public OnRequestTimeLong RequestTimeLongFunc;
    /// <summary>
    /// Called on both first send and resend; neither this nor ReplyHandlerFunc is called for the
    /// types IsIgnoreType lists.
    /// </summary>
    public OnRequestEventHandler SendRequestHandlerFunc;
    public OnRequestEventHandler ReplyHandlerFunc;
    /// <summary>
    /// Supplies the guide value put in each request URL; without it MakeWWW sends -2.
    /// </summary>
    public GetGuidStep GetGuidStepFunc;
    public OnGuidStepSave OnGuidStepSaveFunc;
    /// <summary>
    /// Receives the nonzero ret code from a reply's BaseResponse.
    /// </summary>
    public OnPulishError mOnPulishErrorFunc;

    private HttpPush mHttpPush;

    public NetManager(LogicMain logic)
    {
        // Seeds the serial counter from the tick count; GetSendReqNum increments before use, so
        // the first serial is this value plus one.
        ReqUniqueId = System.Environment.TickCount;
        mHttpPush = new HttpPush(this);
        mLogicModules = logic;
    }

    //消息注册
    private Dictionary<System.Type, MessageRegisterInfo> m_msgtypes = new Dictionary<System.Type, MessageRegisterInfo>();

    //请求超时毫秒. 取20 s.
    public static int m_TTL = 20000;

    //繁忙时间(单位为毫秒)
    private int m_TTA = 200;

    //下载缓冲
    private byte[] WWWDataBuffer = new byte[4096];
    /// <summary>
    /// Holds the base URL already ending in "/?act=", so MakeWWW can append the call name directly.
    /// </summary>
    private string mServerAddress;

    //请求数组
    private LinkedList<SendRequestInfo> m_requests = new LinkedList<SendRequestInfo>();

    private LogicMain mLogicModules;

    /// <summary>
    /// Busy state from the previous CheckTimeOut pass, kept so the long-request callback fires only
    /// on a change.
    /// </summary>
    private bool m_last_is_busy;

    /**	
	* 初始化
	*/
    private void Awake()
    {

    }


    //注册消息号
    //注册消息回调
    public void RegisterPushMessage(PushType type, System.Type push_type, PushCallback cb)
    {
        // Push registrations are stored by HttpPush, not in m_msgtypes.
        mHttpPush.RegisterPushMessage(type, push_type, cb);


    }

    public void RegisterMessage(System.Type req_type, System.Type res_type, string call_name, ReplayCallback cb)
    {
        MessageRegisterInfo info = new MessageRegisterInfo(res_type, call_name, cb);
        if (info != null)
        {
            // Dictionary.Add throws if the request type is already registered, so each request
            // type has exactly one response type and callback.
            m_msgtypes.Add(req_type, info);
        }
    }

    private MessageRegisterInfo GetRegisterInfo(System.Type type)
    {
        MessageRegisterInfo info = null;
        // TryGetValue leaves info null for an unregistered type; callers treat null as
        // unregistered.
        m_msgtypes.TryGetValue(type, out info);
        return info;
    }

    //设置cookie
    public long PlayerId { get; set; }

    public string ServerUKey { get; set; }
    public string ServerMCSS { get; set; }
    public void SetServerURL(string s)
    {
        LogWrapper.LogInfo("SetServerUrl : " + s);
        // For a base of X the stored address becomes "X/?act=".
        mServerAddress = string.Format("{0}/?act=", s);
    }

	private int  ReqUniqueId {get ; set ;}

    // 发送消息
    public void SendRequest(ProtoBuf.IExtensible msg)
    {
        // 查询消息注册
        System.Type reqType = msg.GetType();
        // An unregistered request is logged and dropped before any serial is consumed.
        MessageRegisterInfo info = this.GetRegisterInfo(reqType);
        if (info == null)
        {
            LogWrapper.LogError("UnRegister message: " + reqType);
            return;
        }

        //请求序列号自增
        int seral = GetSendReqNum();
        //对序列化消息打包
        UnityEngine.WWW www = this.MakeWWW(reqType, info, msg, seral);

        // Start time for both the busy threshold and the timeout measured in GetRequestStatus.
        int current_tick = Environment.TickCount;

		SendRequestInfo req = new SendRequestInfo (seral, reqType, msg, current_tick, www, info);
		// Unity's WWW starts the transfer when constructed; the queue entry only tracks it until
		// CheckTimeOut sees it finish.
		m_requests.AddLast (req);
        LogWrapper.LogCritical(" send message : " + reqType.ToString());
        if (SendRequestHandlerFunc != null &&  !IsIgnoreType(reqType))
        {
            SendRequestHandlerFunc.Invoke(req);
        }
    }

    private int GetSendReqNum()
    {
        ReqUniqueId += 1;
        // Wraps to 0 once the counter reaches int.MaxValue: from int.MaxValue - 2 the call returns
        // int.MaxValue - 1, and the next call reaches int.MaxValue, resets and returns 0.
        if (ReqUniqueId > int.MaxValue - 1)
        {
            ReqUniqueId = 0;
        }
       return ReqUniqueId ;
    }

    //清理等待服务器处理的 请求
    public void CancelAllRequest()
    {
        // Pending WWW transfers are only unqueued, so their replies are never handled.
        m_requests.Clear();
    }

    //拿返回数据
    private void HandleReturnData(System.Type reqType,
                                  UnityEngine.WWW www,
                                  MessageRegisterInfo reqInfo,
                                  out int retCode,
                                  out ProtoBuf.IExtensible retMsg,
                                  out int guild_step)
    {
        // The guide step stays -1 unless the envelope reports ret 0.
        guild_step = -1;

		LogWrapper.LogInfo("recived data : " + www.bytes.Length) ;
        retCode = 0;
        retMsg = null;

        // If the WWW failed, data is null and the method returns with retCode 0 and retMsg null;
        // HandleReplay only runs after GetRequestStatus has seen no error.
        bool isDone = www.isDone && string.IsNullOrEmpty(www.error);
        byte[] data = isDone ? www.bytes : null;
        string statusCode = null;
        if (isDone && www.responseHeaders.TryGetValue("STATUS", out statusCode))
        {
            //解析一下.
            string[] s = statusCode.Split(' ');
            if (s.Length == 3 && s[1].Length > 0)
            {
            }
        }
        if (data != null)
        {
            //解析下一般结构
            string contentEncoding;
            // Only a header value of exactly "gzip" triggers decompression; any other encoding is
            // decoded as raw bytes.
            if (www.responseHeaders.TryGetValue("CONTENT-ENCODING", out contentEncoding) && contentEncoding == "gzip")
            {
                GZipInputStream decompressStream = new GZipInputStream(new System.IO.MemoryStream(data));
                System.IO.MemoryStream outputStream = new System.IO.MemoryStream();
                int len = 0;
                System.Array.Clear(WWWDataBuffer, 0, WWWDataBuffer.Length);
                // Decompresses in chunks the size of the shared buffer until Read returns 0.
                while ((len = decompressStream.Read(WWWDataBuffer, 0, WWWDataBuffer.Length)) != 0)
                {
                    outputStream.Write(WWWDataBuffer, 0, len);
                }
                decompressStream.Close();
                data = outputStream.ToArray();
            }

            //需要采用ProtoBuf解码
            System.IO.MemoryStream responseStream = new System.IO.MemoryStream(data);
            // Every reply is wrapped in a BaseResponse envelope carrying ret, the serialized
            // payload in data, and guid_step.
            message.BaseResponse baseResp =
                Serializer.NonGeneric.Deserialize(typeof(message.BaseResponse), responseStream) as message.BaseResponse;
            LogWrapper.LogInfo(" after BaseResponse Deserialize  : ");
            // The inner payload is decoded with the registered response type only when ret is 0;
            // otherwise retMsg stays null.
            if (baseResp.ret == 0)
            {
                System.IO.MemoryStream msgStream = new System.IO.MemoryStream(baseResp.data);

                guild_step = baseResp.guid_step;

                object o = Serializer.NonGeneric.Deserialize(reqInfo.res_type_, msgStream);
                LogWrapper.LogCritical(" after logic response Deserialize  : " + reqInfo.res_type_);

                // The as-cast yields null if the decoded object is not IExtensible.
                retMsg = o as ProtoBuf.IExtensible;
            }


            // ret is returned in every case, so callers decide success from it alone.
            retCode = baseResp.ret;

        }
    }

    /// <summary>
    /// The last argument is written into the URL as requestSerNum; SendRequest and ResendRequest
    /// both pass the request's serial.
    /// </summary>
    public UnityEngine.WWW MakeWWW(System.Type reqType, MessageRegisterInfo info, ProtoBuf.IExtensible sendMsg, Int32 retryNum)
    {
        int requestSerNum = retryNum;
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers["Accept-Encoding"] = "gzip,deflate";
        headers["Content-Type"] = "application/octet-stream";

        System.IO.MemoryStream msgStream = new System.IO.MemoryStream();
        //将消息序列化
        Serializer.NonGeneric.Serialize(msgStream, sendMsg);

        byte[] reqData = msgStream.ToArray();

        //压缩数据
        if (reqData.Length > 1024)
        {
            System.IO.MemoryStream compressStream = new System.IO.MemoryStream();
            GZipOutputStream compressor = new GZipOutputStream(compressStream);
            compressor.Write(reqData, 0, reqData.Length);
            compressor.Close();
            headers["Content-Encoding"] = "gzip";
            reqData = compressStream.ToArray();
        }
		
        //加密数据
        byte[] encryptData = Tools.Encryption.EncryptData(reqData);

        int steps = -2;
        if (GetGuidStepFunc != null)
            steps = GetGuidStepFunc.Invoke();
        LogWrapper.LogCritical(" client send guid step : " + steps);
        //创建www
        UnityEngine.WWW www = new UnityEngine.WWW(
            string.Format("{0}{1}&version={2}&userId={3}&key={4}&klmc_ss={5}&requestSerNum={6}&guide={7}",
                          mServerAddress,
                          info.call_name_,
                          GameApp.Inst.gameVersion.GetFullVersion(),
                          PlayerId,
                          ServerUKey, ServerMCSS,
                          requestSerNum,
                          steps),
            encryptData,
            headers);

        return www;
    }


    //通知监听者有返回数据
    private void NotifyListenter(System.Type reqType, int retCode, ProtoBuf.IExtensible retMsg)
    {
        // Failure is logged, but the registered callback is still invoked below with the code.
        bool success = (retCode == 0);

        if (!success)
        {
            LogWrapper.LogError("ReqFail: reqType: " + reqType + " retCode: " + retCode);
        }

        MessageRegisterInfo info = this.GetRegisterInfo(reqType);
        if (info == null)
        {
            LogWrapper.LogError("UnKnow reqType: " + reqType);
            return;
        }

        //通知回复函数
        if (info.cb_ != null)
        {
            // The callback gets the raw code and a reply that may be null.
            info.cb_(retCode, retMsg);
        }

        if (!success)
        {
            //cerr 回复 清请求
            this.CancelAllRequest();
        }
    }

    public bool IsIgnoreType(Type t)
    {
        // These types are background traffic: no send/reply handler events, they never set the
        // busy flag, and their failures go to HandleIgnoreTimeOut instead of RequestTimeOutFunc.
        if (t == typeof(message.Chat_SayRequest) || t == typeof(message.Monster_refreshMonsterInfoRequest)
            ||
            t == typeof(message.Charge_queryChargeResultRequest))
            return true;

        return false;
    }

    public void Update()
    {

        //检查超时
        this.CheckTimeOut();


        mHttpPush.Update();
    }

    public void InitPushService(string chatServer, int pushV, IFaction factionModule)
    {
        mHttpPush.Init(chatServer, pushV, factionModule);
        mHttpPush.OpenSocket();
    }
    public void ReconnectPush()
    {
        // Closes before reopening so HttpPush is not asked to open an already open socket.
        mHttpPush.CloseSocket();
        mHttpPush.OpenSocket();
    }

    //===============================
    // 超时处理
    //===============================
    private void CheckTimeOut()
    {
        bool meet_busy = false;
        int current_tick = Environment.TickCount;
        LinkedList<SendRequestInfo> timeoutList = null;

        for (LinkedListNode<SendRequestInfo> first = m_requests.First; first != null;)
        {
            LinkedListNode<SendRequestInfo> firstNext = first;
            SendRequestInfo req = first.Value;
            // The cursor advances before the current node may be removed, so removal does not
            // break the walk.
            first = first.Next;

            RequestStatus ret = this.GetRequestStatus(req, current_tick, ref meet_busy);
            if (ret == RequestStatus.WS_HasDone)
            {
                // Resetting here means busy reflects only requests queued after the last finished
                // or failed one.
                meet_busy = false;
                this.HandleReplay(req);
                req.mWww = null;
                m_requests.Remove(firstNext);
            }
            else if (ret == RequestStatus.WS_WWWError)
            {
                meet_busy = false;
                UnityEngine.WWW failedWww = req.mWww;
                if (this.IsIgnoreType(req.mRequestType))
                {
                    this.HandleIgnoreTimeOut(req);
                }
                else if (RequestTimeOutFunc != null)
                    RequestTimeOutFunc(req);
                // A handler that resends via ResendRequest assigns a new WWW; the reference is
                // cleared only if it is still the failed one, so the resend keeps its transfer.
                if (req.mWww == failedWww)
                    req.mWww = null;
                m_requests.Remove(firstNext);
            }
            else if (ret == RequestStatus.WS_TimeOut)
            {
                // Timed-out requests are collected and handled only after the busy state is
                // updated.
                if (timeoutList == null)
                    timeoutList = new LinkedList<SendRequestInfo>();
                timeoutList.AddLast(req);
                m_requests.Remove(firstNext);
            }
        }

        // Fires only on a change into busy; remaining busy across frames, or going idle, raises
        // nothing.
        if (meet_busy != m_last_is_busy)
        {
            if (meet_busy && RequestTimeLongFunc != null)
                RequestTimeLongFunc();
        }

        m_last_is_busy = meet_busy;

        if (timeoutList != null)
        {
            for (LinkedListNode<SendRequestInfo> first = timeoutList.First; first != null; first = first.Next)
            {
                this.HandleTimeOut(first.Value);
            }
        }
    }

    enum RequestStatus
    {
        //等待服务器回复
        WS_Waiting,

        //处理已经完成
        WS_HasDone,

        //超时未回复,一般认为发送失败
        WS_TimeOut,


        WS_WWWError,
    }

    private RequestStatus GetRequestStatus(SendRequestInfo req, int current_tick, ref bool is_busy)
    {
        // Elapsed milliseconds since send or resend.
        int sub = current_tick - req.mStartTick;
        // For example, 250 ms elapsed on a non-ignored request sets busy, while 150 ms does not.
        if (sub > m_TTA)
        {
            if (!this.IsIgnoreType(req.mRequestType))
                is_busy = true;
        }

        //检查超时
        if (!req.mWww.isDone && sub > m_TTL)
        {
            LogWrapper.LogError("req time out!");
            return RequestStatus.WS_TimeOut;
        }

        if (req.mWww.isDone)
        {
            if (!string.IsNullOrEmpty(req.mWww.error))
            {
                //发生了错误. 这可以能是发送问题也可能是接收问题.
                LogWrapper.LogError("www error : " + req.mWww.error);
                return RequestStatus.WS_WWWError;
            }
            else
            {
                return RequestStatus.WS_HasDone;
            }
        }

        return RequestStatus.WS_Waiting;
    }


    private void HandleTimeOut(SendRequestInfo req)
    {
        LogWrapper.LogInfo("TimeOut, serial=" + req.mRequestType);
        if (this.IsIgnoreType(req.mRequestType))
        {
            this.HandleIgnoreTimeOut(req);

            return;
        }

        if (RequestTimeOutFunc != null)
            RequestTimeOutFunc(req);
        else
            LogWrapper.LogWarning("TimeOut, serial=" + req.mRequestType);
    }

    private void HandleIgnoreTimeOut(SendRequestInfo req)
    {
        // Only a failed chat message has a recovery action; the other ignore types are dropped
        // silently.
        if (req.mRequestType == typeof(message.Chat_SayRequest))
        {
            IChat chat = mLogicModules.ModuleManager.GetModule<IChat>();
            chat.OnChatSayFail(req.mRequestMessage as message.Chat_SayRequest);
        }
    }

    private void HandleReplay(SendRequestInfo req)
    {
        // The reply handler is notified before the body is decoded, so it sees every completed
        // reply, including ones that later fail to decode.
        if (ReplyHandlerFunc != null && !IsIgnoreType(req.mRequestType))
            ReplyHandlerFunc(req);


        try
        {
            //获取返回码和返回数据
            int retCode = 0;
            int guid_step = -1;
            ProtoBuf.IExtensible retMsg = null;
            this.HandleReturnData(req.mRequestType, req.mWww, req.mInfo, out retCode, out retMsg, out guid_step);
            if (retCode == 0)
            {
                // On success the registered callback runs before the guide step is saved.
                this.NotifyListenter(req.mRequestType, retCode, retMsg);
                //只有在成功返回时才保留自导值
                IUser userModule = mLogicModules.ModuleManager.GetModule<IUser>();
                // The guide step from the reply replaces the stored value only on success.
                userModule.mUserInfo.mGuidStep = guid_step;
                LogWrapper.LogCritical(" server return guid step : " + guid_step);

                if (OnGuidStepSaveFunc != null)
                {
                    OnGuidStepSaveFunc.Invoke();
                }
            }
            else {
                // On a nonzero code the registered callback is not called; only the public error
                // handler sees it.
                HandlePublicError(req, retCode);
            }
        }
        catch (Exception se)
        {
            // Decoding or callback exceptions are only logged; CheckTimeOut still removes the
            // request afterwards.
            LogWrapper.LogError("exception " + se.StackTrace);
        }

    }
    void HandlePublicError(SendRequestInfo req, int ret)
    {
        LogWrapper.LogError("request error :" + req.mInfo.call_name_ + " ret : " + ret);
        if (mOnPulishErrorFunc != null)
        {
            mOnPulishErrorFunc(ret);
        }
    }

    //===========================
    // 用于UI发现异常后手动重发
    //===========================
    public void ResendRequest(SendRequestInfo info)
    {
        // Restarting the tick gives the resend a full m_TTL window and resets its busy
        // measurement.
        info.mStartTick = Environment.TickCount;
        info.mWww = null;
        // The original serial is reused, so the server receives the same requestSerNum on a retry.
        info.mWww = this.MakeWWW(info.mRequestType, info.mInfo, info.mRequestMessage, info.mSeral);
        info.mSendCount++;
        LogWrapper.LogInfo(" resend message : " + info.mRequestType.ToString());
        if (SendRequestHandlerFunc != null && !IsIgnoreType(info.mRequestType))
        {
            SendRequestHandlerFunc.Invoke(info);
        }

        // Re-queued at the end; CheckTimeOut has already removed the failed entry, so only the new
        // attempt remains tracked.
        m_requests.AddLast(info);
    }
}
