/*
 * Lists the device families that therapy data can come from. DeviceDataFormatType maps each family
 * to a data format.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.Base
{
    /// <summary>
    /// Device model families that therapy data can come from.
    /// </summary>
    public enum DeviceDataSource
    {
        /// <summary>
        /// Unknown is matched by no case in DeviceDataFormatType, so it gets FormatTypes.Unknown.
        /// The later members count up from 0, so inserting a member shifts the values of all that
        /// follow.
        /// </summary>
        Unknown = 0,

        ObsoleteAutoSetSmartAutoTrend,

        SmartAuto,

        ObsoleteBipapSV,

        ObsoleteBipapST,

        AutoSetForHer,

        ObsoleteBipapAVAutoSV,

        ObsoleteAutoSetIISleepTrend,

        Eclipse,

        ObsoleteSleepTrend2,

        ObsoleteA30SleepTrend,

        HealthKit3,

        BiPAPST,

        BiPAPAv,

        BiPAPS,

        CPAP,

        BiPAPAutoAdapt,

        AutoSetSTrend,

        AutoSetAVAuto,

        BiPAPASVAuto,

        AutoSetS8,

        AutoSetT,

        HealthKit2,

        HealthKit2009,

        HealthKit2011,

        HealthKitCSeries,

        HealthKit4,

        HealthKit4Autoset,

        EncoreAutoSV4,

        EncoreAutoSet,

        Legend,

        EncoreLegend,

        Encore,

        Smartphone,

        EaseAwake,

        Omnilab
    }
}
