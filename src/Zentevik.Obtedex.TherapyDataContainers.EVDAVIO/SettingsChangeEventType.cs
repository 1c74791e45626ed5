namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    /// <summary>
    /// Setting change types for all product types. 
    /// Types are unique regardless of the Device Format.
    /// </summary>
    public enum SettingsChangeEventType
    {
        /// <summary>
        /// The minimum CPAP pressure setting has changed, a value of -1 indicates that this is not applicable.
        /// This is for RemStar Pro, Pressure Ranging, RemStar Auto.
        /// </summary>
        MinCPAPPressure = 0,

        /// <summary>
        /// The maximum CPAP pressure setting has changed, a value of -1 indicates that this is not applicable.
        /// This is for RemStar Pro, Pressure Ranging,RemStar Auto.
        /// </summary>
        MaxCPAPPressure = 1,

        /// <summary>
        /// The level of pressure relief offered by the patient's comfort management has changed. 
        /// Possible values range from Disabled(0) or Off (0) to Three (3) or Maximum (3)
        /// This is for RemStar Pro, Pressure Ranging,RemStar Auto.
        /// </summary>
        FlexComfort = 2,
        /// <summary>
        /// Per the note above, codes must stay unique across all device formats. Values are
        /// explicit, so reordering members keeps them.
        /// </summary>
        Humidifier = 3,

        /// <summary>
        /// The IPAP pressure setting has changed. 
        /// For new devices this event is used instead of PressureChange - IPAP.
        /// </summary>
        IPAPPressure = 4,
        /// <summary>
        /// The EPAP pressure setting has changed.
        /// </summary>
        EPAPPressure = 5,
        CPAPPressure = 6,
        MinEPAPPressure = 7,
        MaxEPAPPressure = 8,
        MaxIPAPPressure = 9,
        MinPressureSupport = 10,
        MaxPressureSupport = 11,
        /// <summary>
        /// 13 has no member, so BreathRateSetting below is 14.
        /// </summary>
        BiPAPComfort = 12,

        /// <summary>
        /// Respiratory Setting Rate, also back-up or pacing rate setting
        /// </summary>
        BreathRateSetting=14,

        /// <summary>
        /// Similar to other minimum settings, this event is saved in MinIPAPPressure.
        /// </summary>
        MinIPAPPressure = 15,

        /// <summary>
        /// For M+ Series, new event type, target TidalVolume in ml
        /// </summary>
        MaxPressure=16,

        /// <summary>
        /// For M+ Series, new event type, when Enabled this setting enables 90% Pct of CPAPCheck
        /// when session is started.. Value of this event is changed by the device itself 
        /// and is not programmmable
        /// </summary>
        NinetyPctCPAPCheckSetting = 17,

        /// <summary>
        /// Pressure Support setting- continiously logged for Vista 
        /// </summary>
        PressureSupport = 18,

        /// <summary>
        /// Max EZ-Start Pressure setting, in cmH2O
        /// </summary>
        MaxEZStartPressure=19,

        /// <summary>
        /// Invalid is 255, and the real codes run 0 to 19 with 13 missing. 0 is MinCPAPPressure, so
        /// an unset value reads as that setting, not Invalid.
        /// </summary>
        Invalid = 255
    }
}
