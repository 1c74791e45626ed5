namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    /// <summary>
    /// This enum lists all the detectable event location types
    /// </summary>
    public enum TherapyEventType
    {
        /// <summary>
        /// A therapy event indicating that flow limitation has been detected.
        /// </summary>
        FlowLimitation=0,

        /// <summary>
        /// Codes 2 and 3 have no member, so Hypopnea below is 4.
        /// </summary>
        VariableBreathingEpisodic=1,

        /// <summary>
        /// A therapy event indicating that hypopnea has been detected.
        /// </summary>
        Hypopnea = 4,

        /// <summary>
        /// A therapy event indicating that apnea has been detected.
        /// </summary>
        Apnea=5,

        /// <summary>
        /// A therapy event indicating that hypopnea has been detected.
        /// </summary>
        NRAH=6,

        /// <summary>
        /// A therapy event indicating the presence of large leak episodes.
        /// </summary>
        LargeLeakEpisodic=7,
        
        /// <summary>
        /// This indicates that mild snore has been detected.
        /// </summary>
        MildSnore=10,

        /// <summary>
        /// This indicates that moderate snore has been detected.
        /// </summary>
        ModerateSnore=11,

        /// <summary>
        /// This indicates that severe snore has been detected.
        /// </summary>
        SevereSnore=12,

        /// <summary>
        /// 8 and 9 have no member. The alarms here run 13 to 19 without gaps.
        /// </summary>
        PatientDisconnectAlarm=13,
        LowMinuteVentilationAlarm=14,
        LowPressureAlarm=15,
        HighPressureAlarm=16,
        LowTidalVolumeAlarm=17,
        ExhalationPortAlarm=18,
        LowPressureSupportAlarm=19,

        PeriodicBreathingEpisodic=20,
       csrActive=21,
        ApneaAlarm = 22,
        LowRespiratoryRateAlarm = 23,
        HighRespiratoryRateAlarm  = 24,
        RERA = 25,
        ObstructedAirwayApnea = 26,
        /// <summary>
        /// 27 has no member, so ExcessiveSnore is 28.
        /// </summary>
        ExcessiveSnore = 28,
        LargeLeakAH=29,
        VibratorySnore = 30,
        ObstructedBreath = 31,
        ObstructedAirwayHypopnea = 32,
        ClearAirwayApnea = 33,
        ClearAirwayHypopnea = 34,
        MicroPI = 35,
        LowSpO2Alarm = 36,
        LossSpO2SignalAlarm = 37,
        /// <summary>
        /// Invalid is 255, and the highest real code is 37. FlowLimitation is 0, so an unset value
        /// reads as FlowLimitation, not Invalid.
        /// </summary>
        Invalid = 255
    }
}
