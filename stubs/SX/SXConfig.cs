// Stands in for the maker's framework (SolsaVia/SunX): config tables read from JSON arrays of rows.
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

public interface ITabItemWith1Key<TKey>
{
    TKey GetKey1();
}

public class CCfg1KeyMgrTemplate<TMgr, TKey, TItem> : SXSingleton<TMgr> where TMgr : new() where TItem : ITabItemWith1Key<TKey>
{
    static readonly JsonSerializerOptions m_Options = new JsonSerializerOptions { IncludeFields = true };

    protected Dictionary<TKey, TItem> m_ItemTable = new Dictionary<TKey, TItem>();

    public virtual bool Init(TextAsset text)
    {
        if (text == null)
        {
            return false;
        }
        m_ItemTable = new Dictionary<TKey, TItem>();
        foreach (TItem item in JsonSerializer.Deserialize<List<TItem>>(text.text, m_Options))
        {
            m_ItemTable[item.GetKey1()] = item;
        }
        return true;
    }

    public TItem GetConfig(TKey key)
    {
        TItem item;
        m_ItemTable.TryGetValue(key, out item);
        return item;
    }
}

namespace SunX
{
    public class CCfg1GroupMgrTemplate<TMgr, TKey, TItem> : SXSingleton<TMgr> where TMgr : new() where TItem : ITabItemWith1Key<TKey>
    {
        static readonly JsonSerializerOptions m_Options = new JsonSerializerOptions { IncludeFields = true };

        protected Dictionary<TKey, List<TItem>> m_GroupTable = new Dictionary<TKey, List<TItem>>();

        public virtual bool Init(TextAsset text)
        {
            if (text == null)
            {
                return false;
            }
            m_GroupTable = new Dictionary<TKey, List<TItem>>();
            foreach (TItem item in JsonSerializer.Deserialize<List<TItem>>(text.text, m_Options))
            {
                List<TItem> group;
                if (!m_GroupTable.TryGetValue(item.GetKey1(), out group))
                {
                    group = new List<TItem>();
                    m_GroupTable[item.GetKey1()] = group;
                }
                group.Add(item);
            }
            return true;
        }

        public List<TItem> GetGroup(TKey key)
        {
            List<TItem> group;
            return m_GroupTable.TryGetValue(key, out group) ? group : new List<TItem>();
        }
    }
}
