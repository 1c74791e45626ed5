namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Events
{
    using System;
    using System.Xml;
    using Zentevik.Obtedex.TherapyDataContainers.Exception;

    /// <summary>
    /// Provides a Immutable container class for pressure change event data.
    /// </summary>
    [Serializable]
    public class PressurePointEvent : DeviceEvent
    {
        /// <summary>
        /// The dream map file defined pressure point type
        /// </summary>
        private PressurePointEventType ppeType;

        /// <summary>
        /// Initializes a new instance of the PressurePointEvent class.
        /// </summary>
        /// <param name="type">The Pressure Point Type</param>
        /// <param name="relativeTime">The DreamMapper defined PressurePointEventType.</param>
        /// <param name="val">event value.</param>
        /// <param name="locationLogged">Location of the event in the session on the device (i.e. normal flow, flow limit, etc.)</param>
        /// <param name="sequenceNumber">Sequence number of the pressure point event</param>        
        public PressurePointEvent(PressurePointEventType type, TimeSpan relativeTime, float val, EventLocationWithinSession locationLogged, uint sequenceNumber)
            : base(relativeTime)
        {
            // The type is kept in this class's own field, so EventSubTypeCode and the XML "Type"
            // attribute always reflect the latest value written through the Type setter.
            this.ppeType = type;
            // The pressure goes into the inherited storedValue field, and Pressure reads it back
            // from there unchanged, with no unit conversion.
            this.storedValue = val;
            this.LocationLogged = locationLogged;
            // The four-argument overloads pass 0 here, so 0 is the sequence number of any event
            // built without one.
            this.SequenceNumber = sequenceNumber;
        }

        /// <summary>
        /// Initializes a new instance of the PressurePointEvent class.
        /// </summary>
        /// <param name="type">The Pressure Point Type</param>
        /// <param name="relativeTime">The DreamMapper defined PressurePointEventType.</param>
        /// <param name="val">event value.</param>
        /// <param name="locationLogged">Location of the event in the session on the device (i.e. normal flow, flow limit, etc.)</param>
        public PressurePointEvent(PressurePointEventType type, TimeSpan relativeTime, float val, EventLocationWithinSession locationLogged)
            : this(type, relativeTime, val, locationLogged, 0)
        {
        }
        
        /// <summary>
        /// Gets or setes the pressure point event type (i.e. pressure setting, epap pressure setting, etc.).
        /// </summary>
        public PressurePointEventType Type
        {
            get
            {
                return this.ppeType;
            }
            set
            {
                // Changing the type after construction also changes EventSubTypeCode and the
                // "Type" attribute written by ToXml, because both read ppeType.
                this.ppeType = value;
            }
        }

        /// <summary>
        /// Gets the pressure setting at this pressure point event.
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
                return DeviceEventCategory.PressurePoint;
            }
        }

        /// <summary>
        /// Gets the sequence number
        /// </summary>
        public uint SequenceNumber
        {
            // The sequence number is settable after construction and is not written by ToXml.
            get;
            set;
        }

        /// <summary>
        /// Exposes an xml representation of the PressurePointEvent class.  This method
        /// is primarily used for debug purposes.
        /// </summary>
        /// <param name="document">An Xml document.</param>
        /// <returns>An xml representation of the object.</returns>
        public override XmlNode ToXml(XmlDocument document)
        {
            // Output holds Time, Type, Value and Location, plus an extra attribute only when
            // Duration is non-zero; SequenceNumber is not included.
            XmlElement ret = document.CreateElement("PressurePointEvent");
            XmlAttribute time = document.CreateAttribute("Time");
            time.Value = this.EventRelativeTime.ToString();
            ret.SetAttributeNode(time);

            if (this.Duration != TimeSpan.Zero)
            {
                XmlAttribute dur = document.CreateAttribute("Duration_not_zero_ERROR_ERROR_ERROR_ERROR");
                dur.Value = this.Duration.ToString();
                ret.SetAttributeNode(dur);
            }

            XmlAttribute type = document.CreateAttribute("Type");
            type.Value = this.ppeType.ToString();
            ret.SetAttributeNode(type);

            XmlAttribute pressure = document.CreateAttribute("Value");
            // float.ToString() follows the current culture, so 12.5 may appear as "12,5" on some
            // machines.
            pressure.Value = this.Pressure.ToString();
            ret.SetAttributeNode(pressure);

            XmlAttribute location = document.CreateAttribute("Location");
            location.Value = this.LocationLogged.ToString();
            ret.SetAttributeNode(location);

            return ret;
        }

        /// <summary>
        /// Provides a way of getting an instance of a pressure Point event using data type defined
        /// by DreamLink
        /// </summary>
        /// <param name="eventSubType">The event sub-type. This is used to create the specific
        /// pressure point container</param>
        /// <param name="relativeTime">The device relative time the event occurred.</param>
        /// <param name="val">The pressure value associated with the pressure change.</param>
        /// <param name="locationLogged">physical location of the event in the session.</param>
        /// <param name="sequenceNumber">Sequence number associated with the pressure change.</param>
        /// <returns>A pressure change event.</returns>
        internal static PressurePointEvent GetInstance(int eventSubType, TimeSpan relativeTime, float val, EventLocationWithinSession locationLogged, uint sequenceNumber)
        {
            // The int-to-enum cast does no range check: an undefined code yields an unnamed enum
            // value whose ToString() prints the bare number.
            PressurePointEventType t = (PressurePointEventType)eventSubType;

            return new PressurePointEvent(t, relativeTime, val, locationLogged, sequenceNumber);
        }

        /// <summary>
        /// Provides a way of getting an instance of a pressure Point event using data type defined
        /// by DreamLink
        /// </summary>
        /// <param name="eventSubType">The event sub-type. This is used to create the specific
        /// pressure point container</param>
        /// <param name="relativeTime">The device relative time the event occurred.</param>
        /// <param name="val">The pressure value associated with the pressure change.</param>
        /// <param name="locationLogged">Physical location of the event during the session.</param>
        /// <returns>A pressure change event.</returns>
        internal static PressurePointEvent GetInstance(int eventSubType, TimeSpan relativeTime, float val, EventLocationWithinSession locationLogged)
        {
            // Same as the five-argument overload with sequence number 0.
            return GetInstance(eventSubType, relativeTime, val, locationLogged, 0);
        }

        /// <summary>
        /// Gets the integer event type code as defined by DreamMapper.
        /// </summary>
        public override int EventTypeCode
        {
            get
            {
                return (int)DeviceEventCategory.PressurePoint;
            }
        }

        /// <summary>
        /// Gets the integer event sub-type code as defined by DreamMapper
        /// </summary>
        public override int EventSubTypeCode
        {
            get
            {
                // GetInstance(EventSubTypeCode, ...) rebuilds an event with the same Type, so this
                // code round-trips through the factory.
                return (int)this.ppeType;
            }
        }
    }
}
