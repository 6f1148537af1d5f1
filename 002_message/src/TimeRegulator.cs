/*
 * A periodic timer that the caller drives. While started, Update adds deltaTime. When the total
 * reaches the period, Update resets it to zero, calls the optional callback and returns true. A
 * new instance starts stopped, so Start must be called before Update does anything. Stop and Reset
 * both zero and halt it.
 */
using System;

public class TimeRegulator
{
    private float timePeriod = 1.0f; //时间调整器的周期
    /// <summary>
    /// Cached so GetNormalizedTime can multiply instead of divide; a period of 0 makes it infinity.
    /// </summary>
    private float timePeriodInverse; //周期的倒数
    private float timeStep; //调整器的时间流逝的度量
    private bool isWorking; //调整器是否工作
    private Action action; //调整器每到达一次本身的周期，就回掉外部函数

    public TimeRegulator(float timePeriod = 1.0f,Action action = null)
    {
        this.timePeriod = timePeriod;
        this.action = action;
        // Kept in step with timePeriod; SetTimePeriod updates both values together.
        this.timePeriodInverse = 1.0f / timePeriod;
        this.timeStep = 0.0f;
    }

    public void Reset()
    {
        timeStep = 0;
        isWorking = false;
    }

    public void Stop()
    {
        timeStep = 0.0f;
        isWorking = false;
    }

    public void Start()
    {
        isWorking = true;
        timeStep = 0.0f;
    }

    public void SetCallBack(Action action)
    {
        this.action = action;
    }

    /// <summary>
    /// 改变周期
    /// </summary>
    public void SetTimePeriod(float timePeriod)
    {
        this.timePeriod = timePeriod;
        this.timePeriodInverse = 1.0f / timePeriod;
    }

    /// <summary>
    /// 获取归一化的 周期
    /// </summary>
    public float GetNormalizedTime()
    {
        // Example: a period of 2 with 0.5 s elapsed gives 0.25. The value stays below 1 unless the
        // period is shortened partway through a cycle.
        return this.timeStep * this.timePeriodInverse;
    }
    /// <summary>
    /// 获取计时
    /// </summary>
    public float GetTime()
    {
        return this.timeStep;
    }

    /// <summary>
    /// 调整器每到达一次本身的周期，就回掉外部函数
    /// </summary>
    public bool Update(float deltaTime)
    {
        if (!isWorking)
        {
            return false;
        }

        // The callback fires at most once per Update, even if deltaTime covers several periods.
        timeStep += deltaTime;

        //时间到了
        if (timeStep >= timePeriod)
        {
            //reset 计时器
            timeStep = 0.0f;
            //调用这个调整器的外部函数
            if (action != null)
                action();
            return true;
        }
        return false;
    }
}
