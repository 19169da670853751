using SolsaVia;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// The word game's helpers: named countdowns shown in a label.
/// </summary>
public class WordGameTool : SXSingleton<WordGameTool>
{
    public LastTimer timer = new LastTimer();

    public class LastTimer
    {
        Dictionary<string, object> m_timers = new Dictionary<string, object>();

        /// <summary>
        /// Counts down by frames, writing mm:ss into the label; at zero removes itself and calls onEnd.
        /// </summary>
        public void AddLastTime(int seconds, string name, Text label, Action onEnd)
        {
            if (m_timers.ContainsKey(name))
            {
                return;
            }
            object key = new object();
            float left = seconds;
            m_timers[name] = key;
            label.text = TimeSpan.FromSeconds(seconds).ToString(@"mm\:ss");
            SXSchedule.SP.AddScheduleEntry(dt =>
            {
                left -= dt;
                label.text = TimeSpan.FromSeconds(Math.Ceiling(Math.Max(left, 0))).ToString(@"mm\:ss");
                if (left <= 0)
                {
                    RemoveTimer(name);
                    onEnd();
                }
            }, key, false);
        }

        public void RemoveTimer(string name)
        {
            object key;
            if (m_timers.TryGetValue(name, out key))
            {
                m_timers.Remove(name);
                SXSchedule.SP.RemoveScheduleEntry(key);
            }
        }
    }
}
