using System;
using System.Xml;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Events
{
     /// <summary>
    /// !~ComponentType=ValueContainer~!
    /// 
    /// This class is just a container of settings change values.
    /// </summary>
    [Serializable]
    public class SettingsChangeEvent : DeviceEvent
    {
        #region Variables
        SettingsChangeEventType sceType;
        #endregion
        #region Constructor
        /// <summary>
        /// Constructor. 
        /// </summary>
        /// <param name="type">You must specify the type of setting change that you have.</param>
        /// <param name="relativeTime">You must specify the relative time or offset from the beginning of the session.</param>
        /// <param name="val">You must specify the value of the particular setting. I.e. If the value was 7.5. That value is still exact. No rounding or truncating occurs. If a different event was logged at 15.5 you would be logged an event at 7 and 15.</param>
        public SettingsChangeEvent(SettingsChangeEventType type, TimeSpan relativeTime, float val)
            : this(type, relativeTime, val, EventLocationWithinSession.Unknown)
        {
        }

        /// <summary>
        /// Every constructor ends here. The three-argument overload passes
        /// EventLocationWithinSession.Unknown. The value goes into the inherited storedValue, which
        /// the Setting property reads back.
        /// </summary>
        public SettingsChangeEvent(SettingsChangeEventType type, TimeSpan relativeTime, float val, EventLocationWithinSession locationLogged)
            : base(relativeTime)
        {
            sceType = type;
            this.storedValue = val;
            this.LocationLogged = locationLogged;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Type of setting change
        /// </summary>
        public SettingsChangeEventType Type
        {
            get { return sceType; }
        }

        /// <summary>
        /// Value of the setting change event.
        /// </summary>
        public float Setting
        {
            get { return storedValue; }
        }
                
        public override DeviceEventCategory EventType
        {
            get { return DeviceEventCategory.SettingsChange; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// To Xml method is used to output the investigation ready XML. This is used
        /// for data pushes and DDF output.
        /// </summary>
        /// <param name="document">Xml document requesting the xml.</param>
        /// <returns>The node representing this therapy data for DDF, and Iso.</returns>
        public override System.Xml.XmlNode ToXml(System.Xml.XmlDocument document)
        {
            XmlElement eventElement = document.CreateElement("SettingsChangeEvent");

            XmlAttribute timeAttrib = document.CreateAttribute("Time");
            timeAttrib.Value = this.EventRelativeTime.ToString();
            eventElement.SetAttributeNode(timeAttrib);

            // Duration is written only when it is non-zero, so readers must treat a missing
            // Duration attribute as zero.
            if (Duration != TimeSpan.Zero)
            {
                XmlAttribute durationAttrib = document.CreateAttribute("Duration");
                durationAttrib.Value = this.Duration.ToString();
                eventElement.SetAttributeNode(durationAttrib);
            }

            XmlAttribute typeAttrib = document.CreateAttribute("Type");
            // An enum value with no name, such as one made by casting an unknown sub-type code in
            // GetInstance, is written as its number.
            typeAttrib.Value = this.sceType.ToString();
            eventElement.SetAttributeNode(typeAttrib);

            XmlAttribute valueAttrib = document.CreateAttribute("Value");
            // float.ToString() follows the current thread culture, so 7.5 can be written as "7,5"
            // under a culture that uses a decimal comma.
            valueAttrib.Value = this.Setting.ToString();
            eventElement.SetAttributeNode(valueAttrib);

            XmlAttribute locationAttrib = document.CreateAttribute("Location");
            locationAttrib.Value = this.LocationLogged.ToString();
            eventElement.SetAttributeNode(locationAttrib);

            return eventElement;
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// The sub-type code is cast with no range check, so any int produces an event.
        /// EventSubTypeCode returns the same code, so it round-trips through this method.
        /// </summary>
        internal static SettingsChangeEvent GetInstance(int eventSubType, TimeSpan relativeTime, float val, EventLocationWithinSession locationLogged)
        {
            // Get event type
            SettingsChangeEventType eventType = (SettingsChangeEventType)eventSubType;
            
            // Create the event
            SettingsChangeEvent settingsChangeEvent = new SettingsChangeEvent(eventType, relativeTime, val, locationLogged);

            // All done
            return settingsChangeEvent;
        }

        /// <summary>
        /// Backwards compatible method for constructing the object when time logged is not available.
        /// </summary>
        /// <param name="eventSubType"></param>
        /// <param name="relativeTime"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        internal static SettingsChangeEvent GetInstance(int eventSubType, TimeSpan relativeTime, float val)
        {
            // Takes the place of the four-argument overload when no location is known; the
            // location is always Unknown.
            return GetInstance(eventSubType, relativeTime, val, EventLocationWithinSession.Unknown);
        }
        #endregion

        #region IDeviceEvent Members

        /// <summary>
        /// The category code is fixed for the class; the per-event detail is carried only by
        /// EventSubTypeCode.
        /// </summary>
        public override int EventTypeCode
        {
            get { return (int)DeviceEventCategory.SettingsChange; }
        }

        public override int EventSubTypeCode
        {
            get { return (int)this.sceType; }
        }

        #endregion
    }
}
