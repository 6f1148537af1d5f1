/*
 * Keeps an int in memory XOR-masked with a random key that changes on every write, alongside two
 * derived values whose difference must equal it. Reads compare the two, report a mismatch through
 * an optional callback and the log, and then return the derived value instead of the stored one.
 * MemeryConfusedMgr holds a fixed list of these, named "from_index", behind an int indexer.
 */
using System.Collections.Generic;
using System;

public delegate void OnConfusedValueCheckFalse(string debug_name, int confused_value, int true_value);

public class MemeryConfused
{
	private int m_CryptoKey;
	
	public MemeryConfused(string debug_name, OnConfusedValueCheckFalse cb = null)
	{
		mDebugName = debug_name;
		mCheckCb = cb;
		mRand = new System.Random(Environment.TickCount);

		m_CryptoKey = mRand.Next();
		// Storing the key itself makes the masked value key XOR key, so a new instance reads as 0,
		// which matches the zeroed derived values and passes Check.
		mBaseVale_ = m_CryptoKey;
	}
	
	public int mValue
	{
		get
		{
			if (!Check())
			{
				if (mCheckCb != null)
				{
					mCheckCb(mDebugName, mConfusedValue2, mBaseVale);
				}
				LogWrapper.LogError(mDebugName + " value check false :  cur : "+ mBaseVale + " value 1 : " + mConfusedValue1 + " value2 : " + mConfusedValue2);
				return GetCalcValue();
			}
			return mBaseVale;
		}
		set
		{
			// Example: stored 10, set 3 gives value1 7 and value2 10, so 10 - 7 = 3; wrapping int
			// arithmetic keeps this difference true even on overflow.
			mConfusedValue1 = mBaseVale - value;
			mConfusedValue2 = mBaseVale;
			mBaseVale = value;
		}
	}

	private OnConfusedValueCheckFalse mCheckCb { get; set; }

	private int mBaseVale
	{
		get
		{
			return mBaseVale_ ^ m_CryptoKey;
		}
		set
		{
			m_CryptoKey = mRand.Next();
			mBaseVale_ = value ^ m_CryptoKey;
		}
	}
	
	private bool Check()
	{
		if (GetCalcValue() == mBaseVale)
		{
			return true;
		}
		return false;
	}
	
	private int GetCalcValue()
	{
		return mConfusedValue2 - mConfusedValue1;
	}
	
	private System.Random mRand;
	
	private string mDebugName;
	
	private int mBaseVale_;
	
	private int mConfusedValue1;
	
	private int mConfusedValue2;
}

internal class MemeryConfusedMgr
{
    public MemeryConfusedMgr(int count, string from)
    {
        mGeneralMemerys = new List<MemeryConfused>();
        for (int i = 0; i < count; ++i)
        {
            string DebugName = from+"_"+i;
            MemeryConfused MemeryConfusedIns = new MemeryConfused(DebugName.ToString(), null);
            mGeneralMemerys.Add(MemeryConfusedIns);
        }
    }

    public int this[int index]
    {
        set
        {
            mGeneralMemerys[index].mValue = value;
        }

        get
        {
            return mGeneralMemerys[index].mValue;
        }
    }
    private List<MemeryConfused> mGeneralMemerys;
}
