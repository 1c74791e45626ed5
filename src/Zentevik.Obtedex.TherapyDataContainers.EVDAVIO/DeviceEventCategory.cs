namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{

    /**
    * <summary>
    * Event Category type and column mapping.
    * </summary>
    */
    [System.Serializable()]
    public enum DeviceEventCategory
    {
        /// <summary>
        /// Settings change events.  This also incorporates actually related settings change events like SockTip, 
        /// FrontPanelLock, Mask Type, pressure setting changes, etc.
        /// </summary>
        SettingsChange = 1,

        /// <summary>
        /// Pressure change events
        /// </summary>
        PressureChange = 2,

        StateChange = 3,

        Therapy = 4,

        PressurePoint = 5,

        SleepLinkOximetry = 6,

        Flow = 7,

        TimeAt = 8,

        /// <summary>
        /// Values run 1 to 9 with no gap. 0 is the default of an unset field and names no category.
        /// </summary>
        DurationBasedTherapy = 9
    }
}
