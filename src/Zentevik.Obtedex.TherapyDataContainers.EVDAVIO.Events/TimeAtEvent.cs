/*
 * Records how long a device spent in some condition: the EventTimeAtTypes kind, an offset from
 * session start, and a number of seconds kept in the inherited storedValue field. GetInstance maps
 * a raw integer subtype onto the enum and builds the event. TimeAt turns the stored seconds into a
 * TimeSpan. ToXml writes a TimeAtEvent element with Time, Duration, Type and Value attributes.
 */
using System;
using System.Xml;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Events
{
    /// <summary>
    /// 
    /// This class is just a container of "time at" event values.
    /// </summary>
    [Serializable]
    public class TimeAtEvent : DeviceEvent
    {
        #region Variables
        EventTimeAtTypes timeAtType;
        #endregion

        #region Constructor
        /// <param name="type"></param>
        /// <param name="relativeTime"></param>
        /// <param name="secondsAt"></param>
        public TimeAtEvent(EventTimeAtTypes type, TimeSpan relativeTime, float secondsAt)
            : base(relativeTime)
        {
            timeAtType = type;
            this.storedValue = secondsAt;
            // Every time-at event is marked intermediary when it is built, whatever its type.
            intermediaryEventState = true;
        }
        #endregion

        #region Public Properties
        public EventTimeAtTypes Type
        {
            get
            {
                return this.timeAtType;
            }
        }

        public TimeSpan TimeAt
        {
            get
            {
                // Seconds are converted on each read, so a stored 90 gives 00:01:30.
                return TimeSpan.FromSeconds(storedValue);
            }
        }
        public override DeviceEventCategory EventType
        {
            get
            {
                return DeviceEventCategory.TimeAt;
            }
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// The integer is cast to EventTimeAtTypes with no range check, and the float is stored as
        /// seconds unchanged.
        /// </summary>
        internal static TimeAtEvent GetInstance(int eventSubType, TimeSpan relativeTime, float val)
        {
            // Get event type
            EventTimeAtTypes type = (EventTimeAtTypes)eventSubType;

            // Create the event
            TimeAtEvent timeAtEvent = new TimeAtEvent(type, relativeTime, val);

            // All done
            return timeAtEvent;
        }
        #endregion
        #region IDeviceEvent Members

        public override System.Xml.XmlNode ToXml(System.Xml.XmlDocument document)
        {
            XmlElement eventElement = document.CreateElement("TimeAtEvent");

            XmlAttribute timeAttrib = document.CreateAttribute("Time");
            timeAttrib.Value = this.EventRelativeTime.ToString();
            eventElement.SetAttributeNode(timeAttrib);

            // Unlike the other event types, this writes Duration even when it is zero, so the
            // attribute is always present.
            XmlAttribute durationAttrib = document.CreateAttribute("Duration");
            durationAttrib.Value = this.Duration.ToString();
            eventElement.SetAttributeNode(durationAttrib);

            XmlAttribute typeAttrib = document.CreateAttribute("Type");
            typeAttrib.Value = this.timeAtType.ToString();
            eventElement.SetAttributeNode(typeAttrib);

            XmlAttribute valueAttrib = document.CreateAttribute("Value");
            valueAttrib.Value = this.Value.ToString();
            eventElement.SetAttributeNode(valueAttrib);

            return eventElement;
        }

        #endregion
        #region IDeviceEvent Members

        public override int EventTypeCode
        {
            get { return (int)DeviceEventCategory.TimeAt; }
        }

        /// <summary>
        /// The subtype code is the enum's integer, the same value GetInstance takes back in.
        /// </summary>
        public override int EventSubTypeCode
        {
            get { return (int)this.timeAtType; }
        }
        #endregion
    }
}
