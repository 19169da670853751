// Stands in for the maker's framework (SolsaVia/SunX): one shared instance a type, cleared when the engine resets.
using UnityEngine;

public class SXSingleton<T> where T : new()
{
    static T m_Instance;
    static bool m_Hooked;

    public static T SP
    {
        get
        {
            if (m_Instance == null)
            {
                if (!m_Hooked)
                {
                    m_Hooked = true;
                    Engine.Resetting += () => m_Instance = default(T);
                }
                m_Instance = new T();
            }
            return m_Instance;
        }
    }
}
