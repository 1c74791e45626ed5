/*
 * Holds one therapy event from a device log: a TherapyEventType, an offset from session start, and
 * a count kept in the inherited storedValue field. GetInstance turns a raw integer subtype into
 * the enum and builds the event. TherapyEventOccurances reads the count back as a whole number.
 * ToXml writes the event as a TherapyEvent element whose Type and Value attributes match
 * EventSubTypeCode and the stored count.
 */
using System;
using System.Xml;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Events
{
    /// <summary>
    /// 
    /// This class is just a container of state change values.
    /// </summary>
    [Serializable]
    public class TherapyEvent : DeviceEvent
    {
        #region Variables
        TherapyEventType therapyEventType;
        #endregion

        #region Constructor
        public TherapyEvent(TherapyEventType therapyEventType, TimeSpan relativeTime)
            : base(relativeTime)
        {
            this.therapyEventType = therapyEventType;
            // With no count given, the event stands for a single occurrence, so storedValue starts
            // at 1.
            this.storedValue = 1;
        }

        public TherapyEvent(TherapyEventType therapyEventType, TimeSpan relativeTime, float count)
            : base(relativeTime)
        {
            this.therapyEventType = therapyEventType;
            // The count is kept as a float in the shared base field and is not rounded here.
            this.storedValue = count;
        }
        #endregion

        #region Public Properties
        public TherapyEventType Type
        {
            get
            {
                return this.therapyEventType;
            }
        }

        public override DeviceEventCategory EventType
        {
            get
            {
                return DeviceEventCategory.Therapy;
            }
        }

        public uint TherapyEventOccurances
        {
            get
            {
                // The cast drops the fraction, so a stored count of 2.7 reads back as 2.
                return (uint)this.storedValue;
            }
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
            XmlElement eventElement = document.CreateElement("TherapyEvent");

            XmlAttribute timeAttrib = document.CreateAttribute("Time");
            timeAttrib.Value = this.EventRelativeTime.ToString();
            eventElement.SetAttributeNode(timeAttrib);

            // Duration is written only when it is nonzero, so an instantaneous event has no
            // Duration attribute.
            if (Duration != TimeSpan.Zero)
            {
                XmlAttribute durationAttrib = document.CreateAttribute("Duration");
                durationAttrib.Value = this.Duration.ToString();
                eventElement.SetAttributeNode(durationAttrib);
            }

            XmlAttribute typeAttrib = document.CreateAttribute("Type");
            typeAttrib.Value = this.therapyEventType.ToString();
            eventElement.SetAttributeNode(typeAttrib);

            XmlAttribute valueAttrib = document.CreateAttribute("Value");
            valueAttrib.Value = this.Value.ToString();
            eventElement.SetAttributeNode(valueAttrib);

            return eventElement;
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// The integer is cast straight to the enum with no range check, so an undefined code still
        /// builds an event, and its Type attribute then shows the number rather than a name.
        /// </summary>
        internal static TherapyEvent GetInstance(int eventSubType, TimeSpan relativeTime, float val)
        {
            // Get event type
            TherapyEventType eventType = (TherapyEventType)eventSubType;

            // Create the event
            TherapyEvent therapyEvent = new TherapyEvent(eventType, relativeTime, val);

            // All done
            return therapyEvent;
        }
        #endregion

        #region IPatientToDeviceEvent Members

        public override int EventTypeCode
        {
            get { return (int)DeviceEventCategory.Therapy; }
        }

        /// <summary>
        /// The subtype code is the enum's integer, so passing it back to GetInstance rebuilds the
        /// same event type.
        /// </summary>
        public override int EventSubTypeCode
        {
            get { return (int)this.therapyEventType; }
        }

        #endregion
    }
}
