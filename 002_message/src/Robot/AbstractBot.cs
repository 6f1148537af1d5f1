/*
 * Drives one simulated game client. Init builds the account's LogicMain and action objects, Start
 * pushes the subclass's DoWork script onto a coroutine stack, and each Update ticks the logic and
 * advances the top coroutine one step. Scripts can nest because of the stack: a finished coroutine
 * is popped so its parent resumes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Robot.Actions;
using UnityEngine;

namespace Robot
{
  public abstract class AbstractBot
  {
    public TestAction TestAct { get; protected set; }
    public TestPveAction PveAct { get; protected set; }
    public DemoAction DemoAct { get; protected set; }
    public LoginAction LoginAct { get; protected set; }
    public EquipAction EquipAct { get; protected set; }
    public GeneralsAction GeneralsAct { get; protected set; }
    public long Accid { get; private set; }
    public LogicMain Logic { get; private set; }
    public System.Random Ran { get; private set; }

    private Stack<Coroutine> coroStack = new Stack<Coroutine>();
    private bool isRunning;
    private string m_status;
    private bool m_first_update = true;
    private int m_last_update_time = Environment.TickCount;

    /// <summary>
    ///  概率性执行指定函数 0 <= p <= 1
    ///  按照概率返回指定值，概率为p.产生的随机数 <= p，“产生的随机数 <= p”即为该随机发生概率 
    /// </summary>
    private static System.Random pdRan = new System.Random();

    /// <summary>
    /// Runs act with a chance of about p, since NextDouble lies in [0,1): p = 0.3 runs roughly
    /// three calls in ten, and p &gt;= 1 always runs.
    /// </summary>
    public static void ProbabilisticDo(Action act, double p)
    {
      if (pdRan.NextDouble() <= p)
      {
        act();
      }
    }

    /// <summary>
    /// Start relies on the Logic built here, so Init must be called first.
    /// </summary>
    public virtual void Init(int id, System.Random ran, GameConfigData config)
    {
      Accid = id;
      Logic = new LogicMain();
      Logic.InitModules(config);
      Logic.SetAccountId(id);

      SetTestAction();
      this.Ran = ran;
    }

    public virtual void SetTestAction()
    {
      TestAct = new TestAction(this);
      PveAct = new TestPveAction(this);
      DemoAct = new DemoAction(this);
      LoginAct = new LoginAction(this);
      EquipAct = new EquipAction(this);
      GeneralsAct = new GeneralsAction(this);
    }

    public void Start()
    {
      Logic.Start();
      isRunning = true;
      // DoWork is only wrapped here and first advances on a later Update.
      var work = DoWork();
      coroStack.Push(new Coroutine(work));
    }

    public abstract IEnumerator DoWork();

    public string Status {
      get { return m_status; }
      set { m_status = value; }
    }

    public virtual void Update()
    {
      // On the first call the last time is reset to now, so the first gap is zero.
      if (m_first_update)
      {
        m_last_update_time = Environment.TickCount;
        m_first_update = false;
      }

      var now = Environment.TickCount;
      var last = m_last_update_time;
      m_last_update_time = now;

      // With last = 1000 and now = 61500 the gap is 60500, so this tick only logs; the next tick
      // measures from 61500.
      if (now - last < 60000)
      {
        if (isRunning)
        {
          Logic.Update();
          UpdateCoroutine();
        }
      }
      else
      {
        LogWrapper.LogError("bot too many");
      }
    }

    private void UpdateCoroutine()
    {
      if (coroStack.Count == 0)
      {
        return;
      }

      var top = coroStack.Peek();
      var back = top.MoveNext();

      // If the step yields a sub-coroutine, it is pushed and runs on later ticks until it ends and
      // is popped.
      if (back)
      {
        var newTop = top.GetSub();
        if (newTop != null)
        {
          coroStack.Push(newTop);
        }
      }
      else
      {
        coroStack.Pop();
      }
    }

    private void onRequestTimeOut(MessageRegisterInfo req)
    {
      LogWrapper.LogError("[" + Accid + "] Request timeout " + req.call_name_);
      LogWrapper.LogCritical("Request timeout");
    }
  }
}
