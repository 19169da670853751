// Stands in for the maker's framework (SolsaVia/SunX): the event bus, execute handlers and the per-frame schedule.
using System;
using System.Collections.Generic;
using UnityEngine;
using SunX;

namespace SunX
{
    public delegate void SXEventHandler(string tag, params object[] args);
}

public class SXEventManager : SXSingleton<SXEventManager>
{
    class Entry
    {
        public string Tag;
        public SXEventHandler Handler;
        public object Target;
    }

    List<Entry> m_Entries = new List<Entry>();

    public void AddEvent(string tag, SXEventHandler handler, object target)
    {
        m_Entries.Add(new Entry { Tag = tag, Handler = handler, Target = target });
    }

    public void RemoveEvent(string tag, object target)
    {
        m_Entries.RemoveAll(e => e.Tag == tag && e.Target == target);
    }

    public void RemoveAllEvent(object target)
    {
        m_Entries.RemoveAll(e => e.Target == target);
    }

    public void ExecuteEvent(string tag, params object[] args)
    {
        foreach (Entry e in m_Entries.ToArray())
        {
            // a handler removed earlier in this run does not run
            if (e.Tag == tag && m_Entries.Contains(e))
            {
                e.Handler(tag, args);
            }
        }
    }
}

namespace SolsaVia
{
    public class SXExecuteMgr : SXSingleton<SXExecuteMgr>
    {
        Dictionary<int, Action> m_Handlers = new Dictionary<int, Action>();

        public void AddHandler(int tag, Action handler)
        {
            m_Handlers[tag] = handler;
        }

        public void ExecuteHandler(int tag)
        {
            Action handler;
            if (m_Handlers.TryGetValue(tag, out handler))
            {
                handler();
            }
        }
    }

    public class SXSchedule : SXSingleton<SXSchedule>
    {
        class Entry
        {
            public Action<float> Callback;
            public object Target;
            public bool Once;
        }

        List<Entry> m_Entries = new List<Entry>();

        public SXSchedule()
        {
            Engine.Frame += update;
            Engine.Resetting += unhook;
        }

        public void AddScheduleEntry(Action<float> callback, object target, bool once)
        {
            m_Entries.Add(new Entry { Callback = callback, Target = target, Once = once });
        }

        public void RemoveScheduleEntry(object target)
        {
            m_Entries.RemoveAll(e => e.Target == target);
        }

        void update(float seconds)
        {
            foreach (Entry e in m_Entries.ToArray())
            {
                if (!m_Entries.Contains(e))
                {
                    continue;
                }
                if (e.Once)
                {
                    m_Entries.Remove(e);
                }
                e.Callback(seconds);
            }
        }

        void unhook()
        {
            Engine.Frame -= update;
            Engine.Resetting -= unhook;
        }
    }
}
