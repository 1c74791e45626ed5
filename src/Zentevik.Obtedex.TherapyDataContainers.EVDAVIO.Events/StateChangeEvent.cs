using System;
using System.Xml;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Events
{
    /// <summary>
    /// 
    /// This class is just a container of state change values for the Patient Therapy device.
    /// </summary>
    [Serializable]
    public class StateChangeEvent : DeviceEvent
    {
        #region Variables
        /// <summary>
        /// Change this only through the Type setter after construction, or intermediaryEventState
        /// falls out of step with the type.
        /// </summary>
        StateChangeEventType scType;
        #endregion

        #region Public Constructor

        /// <summary>
        /// Constructor that creates a non- intermediary state change event.
        /// </summary>
        /// <param name="type">Type of state change</param>
        /// <param name="relativeTime">Time offset from session start</param>
        public StateChangeEvent(StateChangeEventType type, TimeSpan relativeTime)
            : base(relativeTime)
        {
            // The constructor only ever sets the flag to true; for other types, the flag keeps
            // whatever the base class initialised it to.
            scType = type;

            // If this is an intermediary event, mark it as such
            if (IsIntermediary(scType))
            {

                // Sets intermediate event to true
                intermediaryEventState = true;
            }

        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the event type. This is made set-able for IDeviceEvents. 
        /// </summary>
        public StateChangeEventType Type
        {
            // Returns the state change event type.
            get { return this.scType; }

            set
            {
                // Unlike the constructor, the setter recomputes the flag in both directions, so
                // switching to a non-intermediary type clears it.
                scType = value;

                // Mark whether this is an intermediary event
                intermediaryEventState = IsIntermediary(scType);
            }
        }

        public override DeviceEventCategory EventType
        {
            get { return DeviceEventCategory.StateChange; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Used to Create the Xml output for the Xml Document.
        /// </summary>
        /// <param name="document"> The Xml Document.</param>
        /// <returns> Returns an Xml node.</returns>
        public override System.Xml.XmlNode ToXml(System.Xml.XmlDocument document)
        {
            // Output holds Time, optional non-zero Duration, and Type; the intermediary flag is
            // not written.
            XmlElement eventElement = document.CreateElement("StateChangeEvent");

            XmlAttribute timeAttrib = document.CreateAttribute("Time");
            timeAttrib.Value = this.EventRelativeTime.ToString();
            eventElement.SetAttributeNode(timeAttrib);

            if (this.Duration != TimeSpan.Zero)
            {
                XmlAttribute durationAttrib = document.CreateAttribute("Duration");
                durationAttrib.Value = this.Duration.ToString();
                eventElement.SetAttributeNode(durationAttrib);
            }

            XmlAttribute typeAttrib = document.CreateAttribute("Type");
            typeAttrib.Value = this.scType.ToString();
            eventElement.SetAttributeNode(typeAttrib);

            return eventElement;
        }

        #endregion

        #region Private / Internal Methods

        /// <summary>
        /// Returns true if this state change event type is designed to be a preceding state change event.
        /// False, if it is supposed to be an event with duration.
        /// </summary>
        /// <param name="stcevType">State change event type</param>
        private static bool IsIntermediary(StateChangeEventType stcevType)
        {
            // Only these six types count as intermediary; any other type, including a new enum
            // member, is treated as an event with duration.
            if ((stcevType == StateChangeEventType.BlowerOn) ||
                (stcevType == StateChangeEventType.BlowerOff) ||
                (stcevType == StateChangeEventType.Reconnect) ||
                (stcevType == StateChangeEventType.Disconnect) ||
                (stcevType == StateChangeEventType.Invalid) ||
                (stcevType == StateChangeEventType.RampComplete))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        internal static StateChangeEvent GetInstance(int eventSubType, TimeSpan relativeTime)
        {
            // An undefined code matches none of the intermediary types, so it becomes a
            // non-intermediary event.
            StateChangeEventType type = (StateChangeEventType)eventSubType;

            // Create the event
            StateChangeEvent stateChangeEvent = new StateChangeEvent(type, relativeTime);

            // All done
            return stateChangeEvent;
        }
        #endregion
        #region IDeviceEvent Members

        public override int EventTypeCode
        {
            get { return (int)DeviceEventCategory.StateChange; }
        }

        public override int EventSubTypeCode
        {
            get { return (int)this.scType; }
        }
        #endregion
    }
}
