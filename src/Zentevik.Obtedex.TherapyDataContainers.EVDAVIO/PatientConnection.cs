using System;
using System.Xml;
using Encore.Logger;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    /// <summary>
    /// Container for a "patient connection" or cycle outside of the sessions. This is an estimated time
    /// from the packet time of some event that is out-of-session (ideally, and soft-power cycle event).
    /// Since it is an approximation, use this judiciously.
    /// </summary>
    [Serializable]
    public class PatientConnection : IXmlDebug
    {

        #region Class Variables
        /// <summary>
        /// Both constructors overwrite these defaults, so MinValue is never seen after
        /// construction.
        /// </summary>
        DateTime connectionStart = DateTime.MinValue;
        TimeSpan connectionDuration = TimeSpan.Zero;
        #endregion

        #region Constructors
        /// <summary>
        /// Basic constructor for setting the connection start time only (default of zero duration).
        /// </summary>
        /// <param name="start">Start time of the patient connection</param>
        public PatientConnection(DateTime start)
        {
            this.connectionStart = start;
            // Zero duration marks a connection known only by its estimated start.
            this.connectionDuration = TimeSpan.Zero;
        }

        /// <summary>
        /// Basic constructor for setting the connection start and duration, as specified
        /// </summary>
        /// <param name="start">Start time of the patient connection</param>
        /// <param name="duration">Duration of the patient connection</param>
        public PatientConnection(DateTime start, TimeSpan duration)
        {
            this.connectionStart = start;
            this.connectionDuration = duration;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the starting time of the connection 
        /// </summary>
        public DateTime ConnectionStart
        {
            get { return this.connectionStart; }
            set { this.connectionStart = value; }
        }

        /// <summary>
        /// Gets or sets the duration of the connection 
        /// </summary>
        public TimeSpan ConnectionDuration
        {
            get { return this.connectionDuration; }
            set { this.connectionDuration = value; }
        }

        #endregion

        #region Public Methods
        
        /// <summary>
        /// Provides a debugging method for outputting a detailed listing of members of this class
        /// </summary>
        /// <returns>Returns XML element encapsulating this class & its members</returns>
        public XmlNode ToXml(XmlDocument document)
        {
            XmlElement el = document.CreateElement("PatientConnection");
            // The "s" format is the culture-invariant sortable pattern yyyy-MM-ddTHH:mm:ss. It has
            // no offset or fractional seconds, and the DateTime kind is not recorded.
            el.SetAttribute("Start", connectionStart.ToString("s"));
            // TimeSpan.ToString() uses the invariant constant format, for example 01:30:00.
            el.SetAttribute("Duration", connectionDuration.ToString());
            return el;
        }
        #endregion

    }
}
