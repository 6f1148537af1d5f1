/*
 * A number stepper. SetData stores the bounds and the starting value, then binds the add, subtract
 * and max buttons so they change the value within those bounds. Every change goes through
 * OnValueChange, which refreshes the button states and the label and reports the new value to
 * onChangeHandler.
 */
using UnityEngine;

public class AddAndSubItem : MonoBehaviour
{
    public delegate void OnChangeHandler(int value);
    public UIButton addButton;
    public UIButton subButton;
    public UIButton maxButton;

    //value lable!
    public UILabel numLabel;
    //max enable value
    private int mMaxNum;
    //min enable value
    private int mMinNum;
    //current value
    private int mCurrNumValue;

    public OnChangeHandler onChangeHandler = null;

    public int value
    {
        get { return mCurrNumValue; }
    }

    public  void SetData(int maxNum, int minNum = 0, int curValue = 0)
    {
        mMaxNum = maxNum;
        mMinNum = minNum;
        // Only the lower bound is clamped; a starting value above maxNum is stored as given.
        if (curValue < minNum)
        {
            curValue = (int)minNum;
        }
        
        mCurrNumValue = curValue;
        // OnValueChange runs once here so the buttons and label show the starting value before any
        // click. The EventDelegate.Set calls below replace each button's existing callbacks, so
        // calling SetData again rebinds them rather than stacking handlers.
        OnValueChange();
        
        //ADD
        EventDelegate.Set(addButton.onClick, () =>
        {
            if (mCurrNumValue < mMaxNum)
            {
                mCurrNumValue++;
                OnValueChange();
            }
        });

        //SUB
        EventDelegate.Set(subButton.onClick, () =>
        {
            if (mCurrNumValue > minNum)
            {
                mCurrNumValue--;
                OnValueChange();
            }
        });

        //MAX
        EventDelegate.Set(maxButton.onClick, () =>
        {
            mCurrNumValue = mMaxNum;
            OnValueChange();
        });
    }

    private void OnValueChange()
    {
        // With max 5 and min 0, a value of 5 leaves only subtract enabled, and a value of 0
        // disables subtract while add and max stay enabled.
        subButton.isEnabled = !(mCurrNumValue == mMinNum);
        addButton.isEnabled = (mCurrNumValue < mMaxNum);
        maxButton.isEnabled = (mCurrNumValue < mMaxNum);
        numLabel.text = mCurrNumValue.ToString();
        if (onChangeHandler != null)
        {
            onChangeHandler(mCurrNumValue);
        }
    }
}
