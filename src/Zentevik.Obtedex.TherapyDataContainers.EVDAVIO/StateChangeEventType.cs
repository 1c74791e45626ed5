namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    /// <summary>
    /// This enum lists types of state change events that may have been detected by the device during a therapy session.
    /// RampStart information is stored in EzShare for Legacy platform
    /// </summary>
    public enum StateChangeEventType
    {
        /// <summary>
        /// The device has started the ramping procedure, unless the value is zero indicating the end.
        /// </summary>
        RampStart = 0,

        /// <summary>
        /// End of the RampStart process if value (1) is saved, if value (0) is saved then dirang read of Ramp is caused,
        /// the End value is unknown. This event is saved for Legacy devices.
        /// </summary>
        RampComplete=1,

        SplitNightTransition=2,

        /// <summary>
        /// Patient connect = blower on in old format.
        /// </summary>
        BlowerOn=3,

        /// <summary>
        /// There is no explicit value, so BlowerOff is 4, one past BlowerOn. Inserting a member
        /// above it without a value would renumber it.
        /// </summary>
        BlowerOff,
        
        /// <summary>
        /// BreathMode to CircuitMode
        /// </summary>
        Disconnect=5,

        /// <summary>
        /// CircuitMode to BreathMode
        /// </summary>
        Reconnect=6,

        /// <summary>
        /// For V-Series Platform devices.
        /// </summary>
        Blower=7,

        /// <summary>
        /// For V-Series Platform devices.
        /// </summary>
        PatientConnect=8,

        /// <summary>
        /// Active in SoldMon - events is saved here
        /// </summary>
        Ramp,

        /// <summary>
        /// Ramp above has no explicit value and takes 9, one past PatientConnect. Invalid is fixed
        /// at 255.
        /// </summary>
        Invalid = 255
    }
}
