/*
 * Maps error codes to description text and system types to open flags, both read from game config.
 * Init must run first. A repeated code or type in the config makes Dictionary.Add throw.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class ErrorCodeDescInfo
{
    public int mErrorCode;
    public string mErrorDesc;
}

public class SerializeErrorCodeInfo : ScriptableObject
{
    public List<ErrorCodeDescInfo> mErrorDesc = new List<ErrorCodeDescInfo>();
}

class ErrorCodeConfig
{
    Dictionary<int, ErrorCodeDescInfo> mErrorcodeDesc;
    Dictionary<SystemType, SystemOpenTemplate> mSystemOpens;

    public ErrorCodeConfig()
    {

    }
    public void Init(GameConfigData config)
    {
        mErrorcodeDesc = new Dictionary<int, ErrorCodeDescInfo>();
        foreach (ErrorCodeDescInfo info in config.error_code_desc.mErrorDesc)
        {
            mErrorcodeDesc.Add(info.mErrorCode, info);
        }

        mSystemOpens = new Dictionary<SystemType, SystemOpenTemplate>();
        foreach (SystemOpenTemplate temp in config.system_open.mSystemOpen)
        {
            mSystemOpens.Add(temp.mType, temp);
        }
    }

    public string GetErrorCodeDesc(int errorCode)
    {
        if (mErrorcodeDesc.ContainsKey(errorCode))
        {
            return mErrorcodeDesc[errorCode].mErrorDesc;
        }
        else
        {
            // An unknown code logs an error and returns this message, which embeds the code, so
            // callers always get text.
            string ret = "策划配置错误？错误码: " + errorCode + " 没有描述信息";
            LogWrapper.LogError(ret);
            return ret;
        }
    }

    public bool IsSystemOpen(SystemType t)
    {
        // A system with no row counts as open.
        return mSystemOpens.ContainsKey(t) == false || mSystemOpens[t].mIsOpen;
    }

}
