namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Events
{
    using System;
    using System.Xml;
    using Zentevik.Obtedex.TherapyDataContainers.Exception;

    /// <summary>
    /// Provides a Immutable container class for pressure change event data.
    /// </summary>
    [Serializable]
    public class PressureChangeEvent : DeviceEvent
    {
        /// <summary>
        /// The dream map file defined pressure change type (i.e. breath start, ramp
        /// start, etc.)
        /// </summary>
        private PressureChangeEventType pceType;

        /// <summary>
        /// Initializes a new instance of the PressureChangeEvent class.
        /// </summary>
        /// <param name="type">The Pressure Change Type</param>
        /// <param name="relativeTime">The DreamMapper defined PressureChangeEventType.</param>
        /// <param name="val">event value.</param>
        public PressureChangeEvent(PressureChangeEventType type, TimeSpan relativeTime, float val)
            : base(relativeTime)
        {
            this.pceType = type;
            // For this event the stored value is the pressure, so Pressure and Value always read
            // the same field.
            this.storedValue = val;
        }

        /// <summary>
        /// Gets or setes the pressure change event type (i.e. breath start, ramp
        /// start, etc.).
        /// </summary>
        public PressureChangeEventType Type
        {
            get
            {
                return this.pceType;
            }
            // Changing Type after construction also changes EventSubTypeCode and the Type written
            // by ToXml.
            set
            {
                this.pceType = value;
            }
        }

        /// <summary>
        /// Gets the pressure at this pressure change event.
        /// </summary>
        public float Pressure
        {
            get
            {
                return this.storedValue;
            }
        }

        /// <summary>
        /// Gets the event type.
        /// </summary>
        public override DeviceEventCategory EventType
        {
            get
            {
                return DeviceEventCategory.PressureChange;
            }
        }

        /// <summary>
        /// Exposes an xml representation of the PressureChangeEvent class.  This method
        /// is primarily used for debug purposes.
        /// </summary>
        /// <param name="document">An Xml document.</param>
        /// <returns>An xml representation of the object.</returns>
        public override XmlNode ToXml(XmlDocument document)
        {
            XmlElement ret = document.CreateElement("PressureChangeEvent");
            XmlAttribute time = document.CreateAttribute("Time");
            time.Value = this.EventRelativeTime.ToString();
            ret.SetAttributeNode(time);

            // A zero duration is left out of the dump. GetInstance never sets a duration, so
            // factory-built events omit this attribute unless Duration is assigned later.
            if (this.Duration != TimeSpan.Zero)
            {
                XmlAttribute dur = document.CreateAttribute("Duration");
                dur.Value = this.Duration.ToString();
                ret.SetAttributeNode(dur);
            }

            XmlAttribute type = document.CreateAttribute("Type");
            type.Value = this.pceType.ToString();
            ret.SetAttributeNode(type);

            XmlAttribute pressure = document.CreateAttribute("Value");
            // Pressure is formatted with the current culture, so the decimal separator varies by
            // machine.
            pressure.Value = this.Pressure.ToString();
            ret.SetAttributeNode(pressure);

            return ret;
        }

        /// <summary>
        /// Provides a way of getting an instance of a pressure changed event using data type defined
        /// by DreamLink
        /// </summary>
        /// <param name="eventSubType">The event sub-type. This is used to create the specific
        /// pressure change container</param>
        /// <param name="relativeTime">The device relative time the event occurred.</param>
        /// <param name="val">The pressure value associated with the pressure change.</param>
        /// <returns>A pressure change event.</returns>
        internal static PressureChangeEvent GetInstance(int eventSubType, TimeSpan relativeTime, float val)
        {
            // The sub-type code is cast without a range check. An undefined code still creates an
            // event, and ToXml shows its Type as a number.
            PressureChangeEventType t = (PressureChangeEventType)eventSubType;
            PressureChangeEvent ret = new PressureChangeEvent(t, relativeTime, val);
            return ret;
        }

        /// <summary>
        /// Gets the integer event type code as defined by DreamMapper.
        /// </summary>
        public override int EventTypeCode
        {
            get
            {
                return (int)DeviceEventCategory.PressureChange;
            }
        }

        /// <summary>
        /// Gets the integer event sub-type code as defined by DreamMapper
        /// </summary>
        public override int EventSubTypeCode
        {
            get
            {
                // This reflects the current Type, which the setter may have changed since
                // construction.
                return (int)this.pceType;
            }
        }
    }
}
