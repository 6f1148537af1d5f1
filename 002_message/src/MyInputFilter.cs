/*
 * Cleans input text against a given Font. Line breaks are optionally replaced, and any character
 * the font renders with a near-zero width is replaced with '?'. Filter is the entry point. It
 * returns the new string only when something was replaced; null means the input was empty or
 * needed no change.
 */
using System;
using System.Text;
using UnityEngine;

public class MyInputFilter {

    private bool mIsFilterEnter = false;

	char[] enterChars = {'\n','\r'};

    public MyInputFilter(bool isFilterEnter = true)
    {
        mIsFilterEnter = isFilterEnter;
    }

    /// <summary>
    /// 返回处理过的数据
    /// </summary>
    /// <returns></returns>
    public string Filter(Font font,string str)
    {
        // Empty or null input returns null, the same result as input that needed no change.
        if (string.IsNullOrEmpty(str))
        {
            return null;
        }
        bool isExsitInfvalid = false;
        if (mIsFilterEnter)
        {
            if (CheckExsitEnterChar(str))
            {
                str = FilterEnterChars(str);
                isExsitInfvalid = true;
            }
        }
        if (CheckExsitInvailidChar(str,font))
        {
            str = FilterInvailidChars(str,font);
			isExsitInfvalid = true;
        }
        // Example with line-break filtering on: the \n in "a\nb" is first turned into a NUL
        // character, the result still goes through the width check, and the final string is
        // returned. A string with no line breaks and no zero-width glyphs returns null.
        if (isExsitInfvalid)
        {
			LogWrapper.LogWarning("exsit invaild char input");
		}

        if (isExsitInfvalid)
		{
			return str;
		}else{
			return null;
		}
    }


    bool CheckExsitEnterChar(string str)
    {
        for (int i = 0; i < enterChars.Length; i++)
        {
            if(str.IndexOf(enterChars[i])>=0)
            {
                return true;
            }
        }
        return false;
    }

       //把回车替换成空字符
   string FilterEnterChars(string str)
   {
       // Each line break becomes one NUL character rather than being removed, so the length stays
       // the same.
       StringBuilder sb = new StringBuilder(str);
       for (int i = 0; i < enterChars.Length; i++)
       {
           sb = sb.Replace(enterChars[i], (char)0x00);
       }
       return sb.ToString();
   }



    /// <summary>
    /// 检查是否存在非法字符，目前的判断发放是看其width是否大于0.001
    /// </summary>
	bool CheckExsitInvailidChar(string str,Font font)
	{
		// RequestCharactersInTexture makes the font build glyph data for the string before
		// GetCharacterInfo reads the widths.
		font.RequestCharactersInTexture(str);
		for(int i=0;i<str.Length;i++)
		{
			CharacterInfo cInfo;
			font.GetCharacterInfo(str[i],out cInfo);
			//剔除影响太无语的字符,有一定判定问题
			if(cInfo.width<0.001f)
			{
				return true;
			}
		}
		return false;
	}

	//参考:http://www.ascii.cl/htmlcodes.htm
    /// <summary>
    /// 过滤非法的字符，目前的判断发放是看其width是否大于0.
    /// </summary>
	string FilterInvailidChars(string str,Font font)
	{
		font.RequestCharactersInTexture(str);
		StringBuilder sb = new StringBuilder(str);
		// Each zero-width character is overwritten in place with '?', so positions and length are
		// unchanged.
		for(int i=str.Length-1;i>=0;i--)
        {
            CharacterInfo cInfo;
            font.GetCharacterInfo(str[i], out cInfo);
            if (cInfo.width < 0.001f)
            {
                sb[i] = '?';
            }
        }
		return sb.ToString();
	}

    /// <summary>
    /// Debug helpers: this one formats a CharacterInfo's fields, and PrintStrAscll logs the
    /// string's character codes separated by semicolons.
    /// </summary>
    string CharacterInfo2String(CharacterInfo c)
    {
        return "CharacterInfo{flipped:" + c.flipped + " index:" + c.index + " size:" + c.size + " style:" + c.style + " uv:" + c.uv + " vert:" + c.vert + " width:" + c.width + "}";
    }


    void PrintStrAscll(string str)
    {
		if(string.IsNullOrEmpty(str))
		{
			LogWrapper.LogInfo("NullOrEmpty");
			return ;
		}
        string rel = string.Empty;
        for (int i = 0; i < str.Length; i++)
        {
            rel += (int)str[i] + "; ";
        }

		LogWrapper.LogInfo(rel);
    }

}
