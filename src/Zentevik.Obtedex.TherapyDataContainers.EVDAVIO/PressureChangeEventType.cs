namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    /// <summary>
    /// Pressure change Events type and values.
    /// </summary>
    public enum PressureChangeEventType
    {
        /// <summary>
        /// The patient's pressure has changed, 
        /// a value of zero indicates unknown, a non-zero value is the pressure setting CPAP
        /// </summary>
        CPAP = 0,

        /// <summary>
        /// Same as StateChange RampStart and RampComplete, for legacy devices
        /// </summary>
        SplitNightDelay = 1,

        /// <summary>
        /// Always pair with PressurePoint - IPAP.
        /// This event is shared and supported only in new devices: V-Series, S/T, Auto-SV, AVAPS and M-Series.
        /// </summary>
        IPAP = 2,

        /// <summary>
        /// Always pair with PressurePoint - EPAP.
        /// This event is shared and supported only in new devices: V-Series, S/T, Auto-SV, AVAPS and M-Series.
        /// </summary>
        EPAP = 3,

        /// <summary>
        /// Average pressure is logged using this event.
        /// This is for Fixed A/C devices VPAP III and other.
        /// </summary>
        AveragePressure = 4,

        /// <summary>
        /// Invalid is 255, apart from 0 to 4. CPAP is 0, so an unset value reads as CPAP. IPAP and
        /// EPAP are 2 and 3 here but 1 and 2 in PressurePointEventType, so match a paired
        /// PressurePoint event by name, not by number.
        /// </summary>
        Invalid = 255
    }
}
