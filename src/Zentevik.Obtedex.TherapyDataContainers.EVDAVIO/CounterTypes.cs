namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    /// <summary>
    /// Summary integer counter enum for all products supported
    /// </summary>
    public enum CounterTypes
    {
        //For SmartAudo MMAP number of AP events
        //for SDoc Number of Nights with StartStopEvents

        ApneaCounter = 0x01,

        /// <summary>
        /// Values are set explicitly and are not contiguous. 0x02 to 0x04 have no member, so
        /// casting a stored number in that range gives a value that matches no name.
        /// </summary>
        PatientDisconnectCounter = 0x05,

        HighPressureOut = 0x06,

        LowPressureOut = 0x07,

        LowMinuteVent = 0x08,

        /// <summary>
        /// 0x09 has no member, so numbering jumps from LowMinuteVent to 0x0A.
        /// </summary>
        LowPressureSupport = 0x0A,

        LowTidalVolume = 0x0B,
       
        /// <summary>
        /// Special case for legacy devices running on Fixed A/C platform. -> VPAPIII
        /// </summary>
        LastHumidifierSetting = 0x0C,

        /// <summary>
        /// Counter with number of times the ramp was activated.
        /// </summary>
        RampActivation = 0x0D,

        /// <summary>
        /// Known for new devices has Vista and QSeries, 
        /// but yet to be performed on QSeries V1.0
        /// </summary>
        CSR = 0x14,

        /// <summary>
        /// 0x0E to 0x13 have no member. Numbering resumes at 0x14 with CSR.
        /// </summary>
        ApneaAlarm = 0x15,

        /// <summary>
        /// Here we track Extra O2 desaturations on a daily basis. Over Period of Therapy
        /// The value of counter may change between sessions, as per definition of NumberOfO2Desat
        /// is the number of >=3 % desaturation events that occur after the SB detector is triggered.
        /// </summary>
        NumberOfO2DesaturationEvents = 0x16,

        AutoCheckStatsCapable= 0x17,

        #region additional types in V-Series
        #region New parameters added for CheckStats-Assisted Pressure algorithm
        //Following parameters were added to support CheckStats -Assisted Pressure algorithm
        //For Heated humidiification Platform based devices ( legacy devices) these same
        //parameter values are also provided for counters and for Spx Humidification Platform-based HWS 
        //device counterTypes

        AverageAmbientTemperatureCelsius = 0x18,
        /// <summary>
        /// The ambient statistics 0x18 to 0x1B come as an average and a standard deviation for each
        /// of temperature and humidity.
        /// </summary>
        AverageAmbientHumidity = 0x19,
        StdDevAmbientTemperatureCelsius = 0x1A,
        StdDevAmbientHumidity = 0x1B,
        DominantHumidificationMethodSetting = 0x1C,

        /// <summary>
        /// // indicates whether ORDI stats are reliable 
        /// // Dreamstation format type has other ORDI data under SessionSummary-AboveThreshold, 
        //   CheckStat FormatType has ORDI data under SessionSummarytype-Strend
        //  This value is false for legacyDevices
        /// </summary>
        UseORDIStats = 0x1D,

        /// <summary>
        /// apply to new product devices and indicates that longterm ORDI stats are reliable
        /// </summary>
        UseLongTermORDIStats = 0x1E,

        /// <summary>
        /// indicates that if the patient's condition during the CPAPCheck was valid or not
        /// </summary>
        PatientConditionDuringCPAPCheck = 0x1F,
        #endregion
        /// <summary>
        /// All New devices are not using AIO humidification scheme, but nonethrless a converted counter value
        /// of 
        /// </summary>
        HeatedTubeSettingVaries = 0x20,

        HumidityLevelSettingVaries = 0x21,

        HumidifierSettingVaries = 0x22,
        #endregion

        /// <summary>
        /// For all-in-one humidification format
        /// </summary>
        LastHeatedTubeSetting = 0x23,

        LastHumidityLevelSetting = 0x24,       
 
        LastHumidificationMethodSetting = 0x25,
        /// <summary>
        /// GPAPActive is the highest code, 0x26. A new counter needs a code that no member here
        /// already uses.
        /// </summary>
        GPAPActive = 0x26
    }
}
