/*
 * Two data holders for request and reply messaging. MessageRegisterInfo pairs a response type and
 * call name with the callback to run. SendRequestInfo records one sent request with its serial,
 * request type and message, start tick, WWW handle, that registration, and a send count that
 * starts at 0.
 */
using System;
using UnityEngine;
using ProtoBuf;

public class MessageRegisterInfo
{

    public Type res_type_;
    public string call_name_;
    public ReplayCallback cb_;

    public MessageRegisterInfo(Type res_type, string call_name, ReplayCallback cb)
    {
        res_type_ = res_type;
        call_name_ = call_name;
        cb_ = cb;
    }
}

/// <summary>
/// 请求信息
/// </summary>
public class SendRequestInfo
{
    public WWW mWww;
    public Type mRequestType;
    public int mStartTick;
    public int mSendCount;
    public IExtensible mRequestMessage;
    public int mSeral;
    public MessageRegisterInfo mInfo;
    public SendRequestInfo(int _serial,Type _req_type, IExtensible req, int _start_tick, WWW _www, MessageRegisterInfo _info)
    {
        mSeral = _serial;
        mRequestMessage = req;
        mStartTick = _start_tick;
        mSendCount = 0;
        mWww = _www;
        mInfo = _info;
		mRequestType = _req_type;
    }
}
