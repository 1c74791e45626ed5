namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Events
{
    using System;
    using System.Xml;

    /// <summary>
    /// Provides a immutable container class for the Threshold (Leak) event data.
    /// </summary>
    [Serializable]
    public class DurationBasedTherapyEvent : DeviceEvent
    {
        private DurationBasedTherapyEventType eventType;

        /// <summary>
        /// An event built from a duration counts as a single occurrence, so Value is fixed at 1.
        /// </summary>
        public DurationBasedTherapyEvent(DurationBasedTherapyEventType eventType, TimeSpan relativeTime, TimeSpan duration) : base(relativeTime)
        {
            this.eventType = eventType;
            this.Duration = duration;
            this.storedValue = 1.0f;
        }

        /// <summary>
        /// Duration stays TimeSpan.Zero here. GetInstance always uses this constructor, so events
        /// from the factory carry a count but no duration.
        /// </summary>
        public DurationBasedTherapyEvent(DurationBasedTherapyEventType eventType, TimeSpan relativeTime, float count) : base(relativeTime)
        {
            this.eventType = eventType;            
            this.storedValue = count;
        }

        /// <summary>
        /// Gets the event sub-type.
        /// </summary>
        public DurationBasedTherapyEventType Type 
        { 
            get { return this.eventType; } 
        }

        /// <summary>
        /// Gets the event type.
        /// </summary>
        public override DeviceEventCategory EventType
        {
            get { return DeviceEventCategory.DurationBasedTherapy; }
        }

        /// <summary>
        /// Gets the number of occurances of this event
        /// Note: Calling this method when the actual event type is Duration will result in undefined behavior
        /// </summary>
        public uint TherapyEventOccurances
        {
            // The cast truncates fractional counts, so 2.7 gives 2. For a negative or NaN value,
            // an unchecked float-to-uint conversion gives an unspecified result.
            get { return (uint)this.storedValue; }
        }
            
        /// <summary>
        /// Exposes an xml representation of the DurationBasedTherapyEvent class.  This method
        /// is primarily used for debug purposes.
        /// </summary>
        /// <param name="document">An Xml document.</param>
        /// <returns>An xml representation of the object.</returns>
        public override XmlNode ToXml(XmlDocument document)
        {
            XmlElement ret = document.CreateElement("DurationBasedTherapyEvent");
            XmlAttribute time = document.CreateAttribute("Time");
            time.Value = this.EventRelativeTime.ToString();
            ret.SetAttributeNode(time);

            XmlAttribute dur = document.CreateAttribute("Duration");
            dur.Value = this.Duration.ToString();
            ret.SetAttributeNode(dur);
            
            XmlAttribute type = document.CreateAttribute("Type");
            // An undefined sub-type code has no enum name and is printed as its number.
            type.Value = eventType.ToString();
            ret.SetAttributeNode(type);

            XmlAttribute val = document.CreateAttribute("Value");
            // float.ToString uses the current culture, so the decimal separator depends on the
            // machine running the dump.
            val.Value = this.Value.ToString();
            ret.SetAttributeNode(val);

            return ret;
        }

        /// <summary>
        /// Returns a Duration Based Event type.
        /// </summary>
        /// <param name="eventSubType">event sub-type.</param>
        /// <param name="relativeTime">relative time (relative to session start).</param>
        /// <param name="val">event value.</param>
        /// <returns>ThresholdEvent.</returns>
        internal static DurationBasedTherapyEvent GetInstance(int eventSubType, TimeSpan relativeTime, float val)
        {            
            // The sub-type code is cast without validation, so an unknown code still produces an
            // event.
            return new DurationBasedTherapyEvent((DurationBasedTherapyEventType)eventSubType, relativeTime, val);
        }

        /// <summary>
        /// Gets the integer event type code as defined by DreamMapper.
        /// </summary>
        public override int EventTypeCode
        {
            get
            {
                return (int)DeviceEventCategory.DurationBasedTherapy;
            }
        }

        /// <summary>
        /// Gets the integer event sub-type code as defined by DreamMapper
        /// </summary>
        public override int EventSubTypeCode
        {
            get
            {
                return (int)this.eventType;
            }
        }
    }
}
