namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Events
{
    using System;
    using System.Xml;
    using Zentevik.Obtedex.TherapyDataContainers.Exception;

    /// <summary>
    /// Provides an Immutable container that holds a generic device event.
    /// (Note: derived classes are immutable)
    /// </summary>
    /// <remarks>
    /// This base class is immutable and is the base class for a series of immutable
    /// event types.  The base clase is meant to be a factory method for each derrived
    /// event type.
    /// </remarks>
    [Serializable]
    public abstract class DeviceEvent : Encore.Logger.IXmlDebug, IComparable
    {   
        /// <summary>
        /// hold on the value associated with this event.
        /// </summary>
        protected float storedValue;

        /// <summary>
        /// The device event's realtive time.
        /// </summary>
        protected TimeSpan relativeTime;

        /// <summary>
        /// provides the duration of the event.
        /// </summary>
        protected TimeSpan duration;

        /// <summary>
        /// Indicates that the event is an intermediary state event
        /// </summary>
        protected bool intermediaryEventState = false;

        /// <summary>
        /// Gets the event type.
        /// </summary>
        public abstract DeviceEventCategory EventType
        {
            get;
        }

        /// <summary>
        /// Gets the integer event type code as defined by DreamMapper.
        /// </summary>
        public abstract int EventTypeCode
        {
            get;
        }

        /// <summary>
        /// Gets the integer event sub-type code as defined by DreamMapper
        /// </summary>
        public abstract int EventSubTypeCode
        {
            get;
        }

        /// <summary>
        /// Exposes an xml representation of the DeviceEvent class.  This method
        /// is primarily used for debug purposes.
        /// </summary>
        /// <param name="document">An Xml document.</param>
        /// <returns>An xml representation of the object.</returns>
        public abstract XmlNode ToXml(XmlDocument document);

        /// <summary>
        /// In events logged in normal flow, the location of the event in the same as
        /// where the event was logged.  For instance, a level change event (note: this is
        /// only spoofed from an EEP perspective since 650 generates a change-level end and a new
        /// change-level event and 610 generates a change-level event only), location is normal flow since
        /// that is where the user has chosen to change flow. However, during safety mode (i.e. flow-limit)
        /// the value of the setting change event is still logged to the EVDAVIO, but the location of the event is
        /// set to the limits.  Thus the need for the location setter/getter.  NOTE: this attribute should be set
        /// from the DM file as divable by the version of the device
        /// </summary>
        protected EventLocationWithinSession locationLogged = EventLocationWithinSession.Unknown;

        /// <summary>
        /// Initializes a new instance of the DeviceEvent class.
        /// </summary>
        /// <param name="relativeTime">The device event relative time.</param>
        protected DeviceEvent(TimeSpan relativeTime)
        {
            // Value reads -1 until a derived constructor or the Value setter assigns one.
            this.storedValue = -1.0f;
            this.relativeTime = relativeTime;
        }
        
        /// <summary>
        /// Provides a device event creation based on event type and sub type.
        /// </summary>
        /// <param name="eventType">the EVDAVIO event type.</param>
        /// <param name="eventSubType">the EVDAVIO event sub type.</param>
        /// <param name="relativeTime">the event's relative time.</param>
        /// <param name="val">the event's value (if any).</param>
        /// <returns>the device event corresponding to the event type and sub type.</returns>
        public static DeviceEvent GetInstance(int eventType, int eventSubType, TimeSpan relativeTime, float val)
        {
            // Casting an int to an enum does no range check. A code with no matching case,
            // including StateChange, falls through the switch, and null is returned. Callers must
            // handle a null result.
            DeviceEventCategory t = (DeviceEventCategory)eventType;
            DeviceEvent ret = null;

            switch (t)
            {
            case DeviceEventCategory.Flow:
                ret = FlowEvent.GetInstance(eventSubType, relativeTime, val);
                break;
            case DeviceEventCategory.PressureChange:
                ret = PressureChangeEvent.GetInstance(eventSubType, relativeTime, val);
                break;
            case DeviceEventCategory.PressurePoint:
                // Pressure point events always start with an Unknown location. LocationLogged can
                // be set afterwards where the device supplies it.
                ret = PressurePointEvent.GetInstance(eventSubType, relativeTime, val, EventLocationWithinSession.Unknown);
                break;
            case DeviceEventCategory.SettingsChange:
                ret = SettingsChangeEvent.GetInstance(eventSubType, relativeTime, val);
                break;
            case DeviceEventCategory.SleepLinkOximetry:
                ret = SleepLinkOximetryEvent.GetInstance(eventSubType, relativeTime, val);
                break;
            case DeviceEventCategory.Therapy:
                ret = TherapyEvent.GetInstance(eventSubType, relativeTime, val);
                break;
            case DeviceEventCategory.DurationBasedTherapy:
                ret = DurationBasedTherapyEvent.GetInstance(eventSubType, relativeTime, val);
                break;
            case DeviceEventCategory.TimeAt:
                ret = TimeAtEvent.GetInstance(eventSubType, relativeTime, val);
                break;
            }
            return ret;
        }

        /// <summary>
        /// Provides a device event creation based on event type and sub type.
        /// </summary>
        /// <param name="eventType">the EVDAVIO event type.</param>
        /// <param name="eventSubType">the EVDAVIO event sub type.</param>
        /// <param name="relativeTime">the event's relative time.</param>
        /// <returns>the device event corresponding to the event type and sub type.</returns>
        public static DeviceEvent GetInstance(int eventType, int eventSubType, TimeSpan relativeTime)
        {
            // Only StateChange is built by this overload. Every other category code returns null
            // here.
            DeviceEventCategory t = (DeviceEventCategory)eventType;
            DeviceEvent ret = null;

            switch (t)
            {
            case DeviceEventCategory.StateChange:
                ret = StateChangeEvent.GetInstance(eventSubType, relativeTime);
                break;
            }
            return ret;
        }

        /// <summary>
        /// Translates the EVDAVIO Relative Event Time into the Relative Event Time Object
        /// used by the internal container
        /// </summary>
        /// <param name="prevRelTime">Previous Relative Time value</param>
        /// <param name="relEvTime">Time Span since the previous event</param>
        /// <returns>A System.TimeSpan that represents the new relative time</returns>
        public static TimeSpan CalcRelativeTime(TimeSpan prevRelTime, int relEvTime)
        {
            // Offsets accumulate from the previous event. For example, 00:10:00 plus 30 gives
            // 00:10:30. A negative offset moves the time back, and a result beyond the TimeSpan
            // range throws OverflowException.
            return prevRelTime.Add(TimeSpan.FromSeconds(relEvTime));            
        }

        /// <summary>
        /// Translates the EVDAVIO Relative Event Time into the Event Time Object
        /// used by the internal container
        /// </summary>
        /// <param name="prevRelTime">Previous Relative Time value</param>
        /// <param name="relEvTime">Time Span since the previous event</param>
        /// <returns>A System.TimeSpan that represents the new relative time</returns>
        public static TimeSpan CalcRelativeTime(TimeSpan prevRelTime, uint relEvTime)
        {
            // This overload takes a uint, so offsets above int.MaxValue stay positive instead of
            // arriving as negative ints.
            return prevRelTime.Add(TimeSpan.FromSeconds(relEvTime));
        }

        /// <summary>
        /// Calculate relative time.
        /// </summary>
        /// <param name="sessionStartTime">device session start time (with time zone offset).</param>
        /// <param name="eventStartTime">event start time (with time zone offset)</param>
        /// <returns>TimeSpan (relative time).</returns>
        public static TimeSpan CalcRelativeTime(DateTime sessionStartTime, DateTime eventStartTime)
        {
            // DateTime subtraction compares ticks and ignores Kind, so both times must be in the
            // same zone. For example, start 22:00:00 and event 22:05:30 give 00:05:30. An event
            // before the session start gives a negative span.
            TimeSpan relEvTime = eventStartTime - sessionStartTime;
            return relEvTime;
        }

        /// <summary>
        /// Gets the relative time in the therapy session of this event.
        /// </summary>
        public TimeSpan EventRelativeTime
        {
            get
            {
                return this.relativeTime;
            }

            set
            {
                this.relativeTime = value;
            }
        }

        /// <summary>
        /// Gets or sets the location of the event.  This is set dependent on the device.  If the
        /// device does not contain the information then the default Unknown is used.  If the device
        /// does, then it is set from within the DriverDrm file.
        /// </summary>
        public EventLocationWithinSession LocationLogged
        {
            get
            {
                return this.locationLogged;
            }

            set
            {
                this.locationLogged = value;
            }
        }

        /// <summary>
        /// Gets the duration of the event.
        /// </summary>
        public TimeSpan Duration
        {
            get
            {
                return this.duration;
            }

            set
            {
                this.duration = value;
            }
        }

        /// <summary>
        /// Gets the value associated with this log event.
        /// </summary>
        public float Value
        {
            get
            {
                return this.storedValue;
            }

            set
            {
                this.storedValue = value;
            }
        }

        #region IComparable Members
        /// <summary>
        /// Implements the csharp IComparable .Net interface.  This will allow for the syncing of
        /// various L2 objects.
        /// </summary>
        /// <param name="obj">Object to be compared against in the sorting process.</param>
        /// <returns>0 if equal, > 0 if obj is < instance, < 0 if obj is > instance.</returns>
        public int CompareTo(object obj)
        {
            // A non-DeviceEvent argument throws InvalidCastException. A null argument throws
            // NullReferenceException on the next line.
            DeviceEvent cmpObj = (DeviceEvent)obj;
            // Relative time is the primary sort key. The rules below only break ties between
            // events at the same time.
            int retVal = EventRelativeTime.CompareTo(cmpObj.EventRelativeTime);
            if (retVal == 0)
            {
                // The && short-circuits, so the StateChangeEvent cast only runs when EventType is
                // StateChange. Any event reporting that category must be a StateChangeEvent.
                bool thisIsBlwrOn = this.EventType == DeviceEventCategory.StateChange &&
                                    ((StateChangeEvent)this).Type == StateChangeEventType.BlowerOn;
                bool thisIsBlwrOff = this.EventType == DeviceEventCategory.StateChange &&
                                     ((StateChangeEvent)this).Type == StateChangeEventType.BlowerOff;
                bool thisIsReconnect = this.EventType == DeviceEventCategory.StateChange &&
                                       ((StateChangeEvent)this).Type == StateChangeEventType.Reconnect;
                bool thisIsDisConnect = this.EventType == DeviceEventCategory.StateChange &&
                                        ((StateChangeEvent)this).Type == StateChangeEventType.Disconnect;
                bool objIsBlwrOn = cmpObj.EventType == DeviceEventCategory.StateChange &&
                                   ((StateChangeEvent)cmpObj).Type == StateChangeEventType.BlowerOn;
                bool objIsBlwrOff = cmpObj.EventType == DeviceEventCategory.StateChange &&
                                    ((StateChangeEvent)cmpObj).Type == StateChangeEventType.BlowerOff;
                bool objIsReconnect = cmpObj.EventType == DeviceEventCategory.StateChange &&
                                      ((StateChangeEvent)cmpObj).Type == StateChangeEventType.Reconnect;
                bool objIsDisConnect = cmpObj.EventType == DeviceEventCategory.StateChange &&
                                       ((StateChangeEvent)cmpObj).Type == StateChangeEventType.Disconnect;

                // On a tie, BlowerOn sorts before any other event and BlowerOff sorts after. Only
                // when neither applies does Reconnect sort before and Disconnect sort after. For
                // example, BlowerOn against BlowerOff at the same time gives -1 from the first
                // branch.
                if ((thisIsBlwrOn && !objIsBlwrOn) || (objIsBlwrOff && !thisIsBlwrOff))
                {
                    retVal = -1;
                }
                else if ((objIsBlwrOn && !thisIsBlwrOn) || (thisIsBlwrOff && !objIsBlwrOff))
                {
                    retVal = 1;
                }
                else if ((thisIsReconnect && !objIsReconnect) || (objIsDisConnect && !thisIsDisConnect))
                {
                    retVal = -1;
                }
                else if ((objIsReconnect && !thisIsReconnect) || (thisIsDisConnect && !objIsDisConnect))
                {
                    retVal = 1;
                }

                // Two pressure point events at the same time are ordered by sequence number and
                // return at once. Equal sequence numbers compare as 0. Other non-state events at
                // the same time also stay at 0.
                PressurePointEvent thisPrssPout = this as PressurePointEvent;
                PressurePointEvent objPrssPout = cmpObj as PressurePointEvent;
                if (thisPrssPout != null && objPrssPout != null)
                {
                    if (thisPrssPout.SequenceNumber < objPrssPout.SequenceNumber)
                    {
                        return -1;
                    }
                    else if (thisPrssPout.SequenceNumber > objPrssPout.SequenceNumber)
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            // When the times differ, this is simply the time order.
            return retVal;
        }
        #endregion
    }
}
