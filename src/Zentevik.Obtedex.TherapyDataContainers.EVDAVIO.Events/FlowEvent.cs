namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Events
{
    using System;
    using System.Xml;
    using Zentevik.Obtedex.TherapyDataContainers.Exception;

    /// <summary>
    /// Provides an immutable container class for the flow even information.
    /// </summary>
    [Serializable]
    public class FlowEvent : DeviceEvent
    {
        /// <summary>
        /// The Event Type of this flow event
        /// </summary>
        private FlowEventType flowEventType;

        /// <summary>
        /// UDF leak range min value used to compute over ride leak (leak over ride event)
        /// </summary>
        private float udfLeakRangeMin;

        /// <summary>
        /// UDF leak range max value used to compute over ride leak (leak over ride event)
        /// </summary>
        private float udfLeakRangeMax;

        /// <summary>
        /// Initializes a new instance of the FlowEvent class.
        /// </summary>
        /// <param name="eventType">The flow event type (flow or leak).</param>
        /// <param name="relativeTime">The event relative time.</param>
        /// <param name="val">The leak value.</param>
        public FlowEvent(FlowEventType eventType, TimeSpan relativeTime, float val)
            : base(relativeTime)
        {
            this.flowEventType = eventType;
            this.storedValue = val;

            //default the UDF leak to 0 to represent as not applicable
            this.udfLeakRangeMax = 0.0f;
            // Both bounds at 0 mean the range does not apply. Nothing checks that the minimum is
            // at or below the maximum when they are set later.
            this.udfLeakRangeMin = 0.0f;
        }


        /// <summary>
        /// Gets or sets the UDF leak max value used to compute over ride leak (leak over ride event)
        /// </summary>
        public float UDFLeakRangeMax
        {
            get
            {
                return this.udfLeakRangeMax;
            }
            set
            {
                this.udfLeakRangeMax = value;
            }
        }

        /// <summary>
        /// Gets or sets the UDF leak min value used to compute over ride leak (leak over ride event)
        /// </summary>
        public float UDFLeakRangeMin
        {
            get
            {
                return this.udfLeakRangeMin;
            }
            set
            {
                this.udfLeakRangeMin = value;
            }
        }

        /// <summary>
        /// Gets specifies the type of flow event taking place.
        /// </summary>
        public FlowEventType Type
        {
            get
            {
                return this.flowEventType;
            }
        }

        /// <summary>
        /// Gets the event type.
        /// </summary>
        public override DeviceEventCategory EventType
        {
            get
            {
                return DeviceEventCategory.Flow;
            }
        }

        /// <summary>
        /// Gets the flow/leak value.
        /// </summary>
        public float FlowValue
        {
            get
            {
                // FlowValue and Value share one field, so setting Value also changes FlowValue.
                return this.storedValue;
            }
        }

        /// <summary>
        /// Constructs a FlowEvent based on type and number of strings provided.
        /// </summary>
        /// <param name="eventSubType">FLOW or LEAK event sub-type.</param>
        /// <param name="relativeTime">the relative event time.</param>
        /// <param name="val">the metric value pertinent to the event.</param>
        /// <returns>FlowEvent</returns>
        internal static FlowEvent GetInstance(int eventSubType, TimeSpan relativeTime, float val)
        {
            // The sub-type code is not validated. An undefined code still yields an event, and
            // ToXml prints its Type as a number.
            FlowEventType t = (FlowEventType)eventSubType;
            FlowEvent ret = new FlowEvent(t, relativeTime, val);
            return ret;
        }

        /// <summary>
        /// Exposes an xml representation of the FlowEvent class.  This method
        /// is primarily used for debug purposes.
        /// </summary>
        /// <param name="document">An Xml document.</param>
        /// <returns>An xml representation of the object.</returns>
        public override XmlNode ToXml(XmlDocument document)
        {
            // The UDF leak range is not written to the dump.
            XmlElement ret = document.CreateElement("FlowEvent");
            XmlAttribute time = document.CreateAttribute("Time");
            time.Value = this.EventRelativeTime.ToString();
            ret.SetAttributeNode(time);

            // Duration is written even when unset and appears as 00:00:00. This differs from
            // PressureChangeEvent, which omits a zero duration.
            XmlAttribute dur = document.CreateAttribute("Duration");
            dur.Value = this.Duration.ToString();
            ret.SetAttributeNode(dur);

            XmlAttribute type = document.CreateAttribute("Type");
            type.Value = this.flowEventType.ToString();
            ret.SetAttributeNode(type);

            XmlAttribute val = document.CreateAttribute("Value");
            // The number is formatted with the current culture.
            val.Value = this.Value.ToString();
            ret.SetAttributeNode(val);

            return ret;
        }

        /// <summary>
        /// Gets the integer event type code as defined by DreamMapper.
        /// </summary>
        public override int EventTypeCode
        {
            get
            {
                return (int)DeviceEventCategory.Flow;
            }
        }

        /// <summary>
        /// Gets the integer event sub-type code as defined by DreamMapper
        /// </summary>
        public override int EventSubTypeCode
        {
            get
            {
                // This returns the same code that was passed to GetInstance, including undefined
                // codes.
                return (int)this.flowEventType;
            }
        }
    }
}
