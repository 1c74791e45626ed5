using System;
using System.Xml;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Events
{
    /// <summary>
    /// !~ComponentType=ValueContainer~!
    ///
    /// This class is just a container of SleepLink oximetry values.
    /// </summary>
    [Serializable]
    public class SleepLinkOximetryEvent : DeviceEvent
    {
        #region Variables
        /// <summary>
        /// SleepLink event type
        /// </summary>
        private SleepLinkOximetryEventTypes sleepLinkOximetryEventType;

        /// <summary>
        /// value associated with the oximetry event. For SPO2, the value is the percentage. For SPO2LE, the value is the lowest SPO2 percentage.
        /// </summary>
        private float eventValue;        
        #endregion
        #region Constructor

        /// <summary>
        /// Type and value are fixed here; unlike the other event classes, this one exposes no
        /// setters.
        /// </summary>
        public SleepLinkOximetryEvent(SleepLinkOximetryEventTypes sleepLinkOximetryEventType, TimeSpan relativeTime, float eventValue)
            : base(relativeTime)
        {
            this.sleepLinkOximetryEventType = sleepLinkOximetryEventType;
            this.eventValue = eventValue;
        }
        #endregion


        #region Public Properties


        /// <summary>
        /// Type of setting change
        /// </summary>
        public SleepLinkOximetryEventTypes Type
        {
            // Read-only, so the sub-type code cannot drift from the value set at construction.
            get { return this.sleepLinkOximetryEventType; }
        }


        public override DeviceEventCategory EventType
        {
            get { return DeviceEventCategory.SleepLinkOximetry; }
        }


        public float EventValue
        {
            get { return this.eventValue; }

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
            // Output holds Time, Type and Value; Duration is written only when it is non-zero.
            XmlElement eventElement = document.CreateElement("SleepLinkOximetryEvent");
            XmlAttribute timeAttrib = document.CreateAttribute("Time");
            timeAttrib.Value = this.EventRelativeTime.ToString();
            eventElement.SetAttributeNode(timeAttrib);

            if (Duration != TimeSpan.Zero)
            {
                XmlAttribute durationAttrib = document.CreateAttribute("Duration");
                durationAttrib.Value = this.Duration.ToString();
                eventElement.SetAttributeNode(durationAttrib);
            }

            XmlAttribute typeAttrib = document.CreateAttribute("Type");
            typeAttrib.Value = this.Type.ToString();
            eventElement.SetAttributeNode(typeAttrib);

            XmlAttribute valueAttrib = document.CreateAttribute("Value");
            // float.ToString() follows the current culture, so a reading such as 94.5 may be
            // written as "94,5".
            valueAttrib.Value = this.EventValue.ToString();
            eventElement.SetAttributeNode(valueAttrib);
            return eventElement;
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Returns the base DeviceEvent type, so callers must cast to reach Type or EventValue.
        /// </summary>
        internal static DeviceEvent GetInstance(int eventSubType, TimeSpan relativeTime, float val)
        {
            // No range check on the cast; an undefined code survives as an unnamed enum value and
            // prints as a number.
            SleepLinkOximetryEventTypes type = (SleepLinkOximetryEventTypes)eventSubType;

            // Create the event
            SleepLinkOximetryEvent sleepLinkOximetryEvent = new SleepLinkOximetryEvent(type, relativeTime, val);

            // All done
            return sleepLinkOximetryEvent;
        }
        #endregion

        #region IDeviceEvent Members

        public override int EventTypeCode
        {
            get { return (int)DeviceEventCategory.SleepLinkOximetry; }
        }

        public override int EventSubTypeCode
        {
            // Round-trips with GetInstance: feeding this code back in yields the same Type.
            get { return (int)this.sleepLinkOximetryEventType; }
        }
        #endregion


    }
}
