namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    /// <summary>
    /// MMAP stats enum. Every MMAP class for each device
    /// cast corresponding MMAP type number from this enumeration.
    /// </summary>
    public enum MMAPTypes
    {
        /// <summary>
        /// Starts at 1, so 0 (an unset value) is not a type. Each device's MMAP class casts its
        /// numbers into this enum. A number with no member, such as 24, 47, 48 or 50, then yields
        /// an unnamed value, not an exception.
        /// </summary>
        minAPAPpressure = 1,
        maxAPAPpressure = 2,
        minAPAPSetting = 3,
        maxAPAPSetting = 4,
        avgTotalLeak = 5,
        maxTotalLeak = 6,
        avgCPAPPressure = 7,
        ninetyPctCPAPPressure = 8,
        ninetyPctTotalLeak = 9,
        CPAPSetting = 10,
        IPAPSetting = 11,
        EPAPSetting = 12,
        maxTitratedEPAP = 13,
        maxTitratedIPAP = 14,
        ninetyPctEPAP = 15,
        ninetyPctIPAP = 16,
        minEPAPSetting = 17,
        maxEPAPSetting = 18,
        maxIPAPSetting = 19,
        avgBreathRate = 20,
        pctPatientTrigBreath = 21,
        avgPeakInspFlow = 22,
        avgMinuteVent = 23,

        /// <summary>
        /// 24 has no member, so avgTitTot follows avgMinuteVent at 25.
        /// </summary>
        avgTitTot = 25,
        avgIPAP = 26,
        avgEPAP = 27,
        avgExhaledTidalVolume = 28,
        flexSetting = 29,
        avgPeakIPAP = 30,
        pctNightInPeriodicBreathing = 31,
        pctNightInVariableBreathing = 32,
        pctNightInCSR = 33,
        minIPAPSetting = 34,
        minPressureSupportSetting = 35,
        maxPressureSupportSetting = 36,

        maxPressureSetting = 37,
        breathRateSetting = 38,
        avgPressureSupport = 39,
        ApneaIndex = 40,
        NRAHIndex = 41,
        HypopneaIndex = 42,
        FlowLimitationIndex = 43,
        SevereSnoreIndex = 44,
        VariableBreathingIndex = 45,
        RERAIndex = 46,
        /// <summary>
        /// 47 and 48 have no member, so LargeLeakAHIndex follows RERAIndex at 49.
        /// </summary>
        LargeLeakAHIndex = 49,
        /// <summary>
        /// 50 has no member.
        /// </summary>
        ObstructedBreathingIndex = 51,
        ClearAirwayApneaIndex = 52,
        ObstructedAirwayApneaIndex = 53,
        MinHeartRate = 54,
        MaxHeartRate = 55,
        AvgHeartRate = 56,
        MinO2Saturation = 57,
        MaxO2Saturation = 58,
        AvgO2Saturation = 59,
        O2DesaturationIndex = 60,
        ninetyPctPressureSupport = 61,
        targetTidalVolumeSetting = 62,
        avapsRateSetting = 63,
        avgUnintendedLeak = 64,
        representativeMinExhaledTidalVolume = 65,
        representativeMaxExhaledTidalVolume = 66,

        /// <summary>
        /// For all-in-one humidification format
        /// </summary>
        AverageHeatedTubeSetting = 67,

        /// <summary>
        /// For all-in-one humidification format
        /// </summary>
        AverageHumidityLevelSetting = 68,

        /// <summary>
        /// For all-in-one humidification format
        /// </summary>
        AverageHumidifierSetting = 69,
        
        /// <summary>
        /// Last recorded CPAP pressure
        /// </summary>
        lastCPAPPressure = 70,
        /// <summary>
        /// ORDI statistics come in two pairs: average and standard deviation over the short term
        /// (71, 72) and the long term (73, 74). Per their notes, CounterTypes.UseORDIStats and
        /// UseLongTermORDIStats say whether each pair is reliable.
        /// </summary>
        ORDIAverage = 71,
        ORDIStdDev = 72,
        ORDILongTermAverage = 73,
        ORDILongTermStdDev = 74,
        /// <summary>
        /// Continous mode, inspirational time setting in sec **Tsetting
        /// **Tsetting is breathRateSetting
        /// </summary>
        inspiratoryTimeSetting = 75,
        openingAdaptiveThresholdPressure = 76,
        /// <summary>
        /// These hypopnea indexes sit at 77 and 78, far from ClearAirwayApneaIndex (52) and
        /// ObstructedAirwayApneaIndex (53).
        /// </summary>
        ClearAirwayHypopneaIndex = 77,
        ObstructedAirwayHypopneaIndex = 78,
        
        /// <summary>
        /// Value Assosiated with result report 26 
        /// for format type SmartAuto substrute - general - stats - 
        /// </summary>
        minTitratedEPAP = 79,
        /// <summary>
        /// Value Assosiated with result report 26 
        /// for format type SmartAuto substrute - general - stats - 
        /// </summary>
        minTitratedIPAP = 80,
        /// <summary>
        /// Value Assosiated with result report 26 
        /// for format type SmartAuto substrute - general - stats
        /// Min PS was added for Xeno product
        /// </summary>
        pressureSupportSetting = 81,
           /// <summary>
        /// Takei Product is configured to start as EZ-Start on 
        /// every new Therapy session, if this option is off EZ-Start will stay off.
        /// If EZ-Start is On therapy session starts at EZ-Start pressure, eEd by
        /// users or default, and raises pressure to prescribed value as soon soon breathing is estabilished
        /// Maximum EZ-Start Pressure is also saved, Over life of Therapy-Sessions, this average value would be result of MMAP Bucket
        /// </summary>
        maxEZStartPressure = 82,
    }
}
