// Stands in for the game server's act table: act -> request/response types, as the project's modules register them.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace GameServer
{
    public class Registration
    {
        public string Act;
        public Type RequestType;
        public Type ResponseType;
    }

    // The modules register each act in their Start (RegisterMessage(typeof(Req), typeof(Res), "Module.method", cb));
    // the table is read from the net manager of a LogicMain whose modules were built and started on an
    // empty config.
    public static class Registrations
    {
        public static Dictionary<string, Registration> Read()
        {
            LogicMain logic = new LogicMain();
            logic.InitModules(EmptyConfig());
            logic.Start();
            FieldInfo field = typeof(NetManager).GetField("m_msgtypes", BindingFlags.NonPublic | BindingFlags.Instance);
            Dictionary<string, Registration> acts = new Dictionary<string, Registration>();
            foreach (KeyValuePair<Type, MessageRegisterInfo> pair in (Dictionary<Type, MessageRegisterInfo>)field.GetValue(logic.ModuleManager.NetMgr))
            {
                Registration reg = new Registration();
                reg.Act = pair.Value.call_name_;
                reg.RequestType = pair.Key;
                reg.ResponseType = pair.Value.res_type_;
                acts[reg.Act] = reg;
            }
            return acts;
        }

        // Every table present and empty (the XML texts with one unread element), with the one VIP row
        // the user module needs and a zero row for every constant the modules read at start.
        private static GameConfigData EmptyConfig()
        {
            GameConfigData config = new GameConfigData();
            foreach (FieldInfo f in typeof(GameConfigData).GetFields())
            {
                if (typeof(ScriptableObject).IsAssignableFrom(f.FieldType))
                {
                    f.SetValue(config, Activator.CreateInstance(f.FieldType));
                }
                else if (f.FieldType == typeof(string))
                {
                    f.SetValue(config, "<config><none /></config>");
                }
            }
            VipInfo vip = new VipInfo();
            vip.mLevel = 0;
            config.vip_exp.mInfos.Add(vip);
            foreach (ConstType t in Enum.GetValues(typeof(ConstType)))
            {
                ConstConfig c = new ConstConfig();
                c.mKey = t;
                config.const_template.mConsts.Add(c);
            }
            return config;
        }
    }
}
