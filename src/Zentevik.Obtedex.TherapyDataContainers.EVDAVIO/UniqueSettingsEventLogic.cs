using System;
using System.Collections.Generic;
using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Events;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    /// <summary>
    /// Keeps the latest settings change event of each setting type and copies them into a therapy session.
    /// </summary>
    [Serializable()]
    public class UniqueSettingsEventLogic
    {
        /// <summary>
        /// The settings change events, one per setting type.
        /// </summary>
        public List<SettingsChangeEvent> events = new List<SettingsChangeEvent>();

        /// <summary>
        /// Returns the collected settings change events.
        /// </summary>
        public IList<SettingsChangeEvent> GetSettings()
        {
            // Returns the live list, not a copy, so changes by the caller affect what
            // AddSettingsToSession copies.
            return events;
        }

        /// <summary>
        /// Adds a settings change event, replacing an existing one of the same type.
        /// </summary>
        /// <param name="sce">The settings change event.</param>
        public void AddSetting(SettingsChangeEvent sce)
        {
            // A linear search by Type. Replacing in place keeps the order in which types were
            // first seen, so a later change to a setting keeps its slot but takes the new value.
            int existingIndex = events.FindIndex(setting => setting.Type == sce.Type);
            if (existingIndex >= 0)
            {
                events[existingIndex] = sce;
            }
            else
            {
                events.Add(sce);
            }
        }

        /// <summary>
        /// Adds a copy of every collected setting to the session at the given relative time.
        /// </summary>
        /// <param name="ts">The therapy session.</param>
        /// <param name="relTime">The time of the events relative to the session.</param>
        public void AddSettingsToSession(TherapySession ts, TimeSpan relTime)
        {
            foreach (SettingsChangeEvent setting in events)
            {
                // Creates a new event per setting with only Type and Value carried over, and every
                // copy gets the same relTime. If no settings were collected, nothing is added.
                ts.AddEvent(new SettingsChangeEvent(setting.Type, relTime, setting.Value));
            }
        }
    }
}
