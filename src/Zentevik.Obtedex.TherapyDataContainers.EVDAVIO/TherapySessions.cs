using System;
using System.Collections.Generic;
using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO;
using Zentevik.Obtedex.TherapyDataContainers.Exception;
using System.Xml;
using Encore.Logger;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    /// <summary>
    /// TherapySessions is a simple class for holding a list of TherapySession objects, sorted by session start time.
    /// If you wish to add a therapy session to the therapy sessions object you may call the Add method with a tsob.
    /// </summary>
    [Serializable()]
    public sealed class TherapySessions: IEnumerable<TherapySession>, IXmlDebug
    {
        #region private variables

        /// <summary>
        /// Keyed by SessionStartTime, so Values is always in start-time order and no two sessions
        /// can share a start time.
        /// </summary>
        private SortedList<DateTime, TherapySession> sessions;
        private InteractionTypes interactionType;
        #endregion

        #region constructors
        /// <summary>
        /// Constructor. Takes the interaction type of the sessions.
        /// </summary>
        public TherapySessions(InteractionTypes iType)
        {
            // The interaction type is set only here and has no setter.
            sessions = new SortedList<DateTime, TherapySession>();
            interactionType = iType;

        }
        #endregion

        #region public methods

   
        /// <summary>
        /// Method to add a therapy session to the object.
        /// </summary>
        /// <param name="session">New therapy session.</param>
        public void Add(TherapySession session)
        {
            // Checked first so a repeated start time raises TherapyDeviceDataException instead of
            // the ArgumentException that SortedList.Add throws.
            if (sessions.ContainsKey(session.SessionStartTime))
            {
                throw new TherapyDeviceDataException("Therapy download cannot contain duplicate sessions");
            }
            sessions.Add(session.SessionStartTime, session);
        }

        /// <summary>
        /// Returns the interaction type of the sessions.
        /// </summary>
        public InteractionTypes InteractionType
        {
            get { return interactionType; }
        }

        /// <summary>
        /// Returns the number of therapy sessions in the object.
        /// </summary>
        public int Count
        {
            get
            {
                return sessions.Keys.Count;
            }
        }
        /// <summary>
        /// Method to remove a therapy session from a given position in the object.
        /// </summary>
        /// <param name="i">Position to remove session from.</param>
        public void RemoveAt(int i)
        {
            // The position follows start-time order, as in the indexer. An index outside 0 to
            // Count-1 throws ArgumentOutOfRangeException from SortedList.
            sessions.RemoveAt(i);
        }
        /// <summary>
        /// Indexed access to the sessions.
        /// </summary>
        /// <param name="index">Index to return tsob for.</param>
        /// <returns>A therapy session, or null if the index is out of range.</returns>
        public TherapySession this[int index]
        {
            get
            {
                TherapySession ret = null;

                // An out-of-range or negative index returns null instead of throwing, unlike
                // RemoveAt. With 3 sessions, indexes 0 to 2 return sessions and 3 returns null.
                if (sessions.Count > 0 && index >= 0 && index <= sessions.Count-1)
                {
                    ret = sessions.Values[index];
                }

                return ret;
            }
        }
        /// <summary>
        /// This function returns the start date of the oldest session in the 
        /// therapy sessions object.
        /// </summary>
        public DateTime StartDate
        {
            get
            {
                if (this.sessions != null)
                {
                    if (this.sessions.Count > 0)
                    {
                        TherapySession thisSession = this.sessions.Values[0];
                        return thisSession.SessionStartTime;
                    }
                }
                // An empty collection gives DateTime.MinValue rather than throwing.
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// This function returns the end date of the newest session in the
        /// therapy sessions object.
        /// </summary>
        public DateTime EndDate
        {
            get
            {
                if (this.sessions != null)
                {
                    if (this.sessions.Count > 0)
                    {
                        TherapySession thisSession = this.sessions.Values[this.sessions.Values.Count - 1];
                        // Only the last-starting session is used. For example, a start of 22:00
                        // with a duration of 8 hours gives 06:00 the next day.
                        return thisSession.SessionStartTime + thisSession.Duration;
                    }
                }
                // An empty collection gives DateTime.MinValue, the same as StartDate.
                return DateTime.MinValue;
            }
        }
        /// <summary>
        /// Return sessions List
        /// </summary>
        public SortedList<DateTime, TherapySession> Sessions
        {
            // Returns the live list, not a copy. Changes made through it affect this object and
            // bypass Add.
            get { return sessions; }
        }
        #endregion

        #region XML Serialize/DeSerialize methods
        public XmlNode ToXml(XmlDocument document)
        {
            XmlElement tsob = document.CreateElement("TherapySessions");

            XmlAttribute att = document.CreateAttribute("Count");
            // The Count attribute is written first, then one child per session in start-time
            // order.
            att.Value = sessions.Count.ToString();
            tsob.SetAttributeNode(att);

            foreach (TherapySession session in sessions.Values)
            {
                XmlNode child = session.ToXml(document);
                tsob.AppendChild(child);
            }

            return tsob;
        }
        #endregion

        #region IEnumerable Members

        #region IEnumerable<TherapySession> Members

        public IEnumerator<TherapySession> GetEnumerator()
        {
            // Enumerates in start-time order. Changing the list during enumeration makes the
            // enumerator throw InvalidOperationException.
            return sessions.Values.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return sessions.Values.GetEnumerator();
        }
        #endregion

        #endregion
    }
}
