namespace Zentevik.Obtedex.TherapyDataContainers.Base
{
    /// <summary>
    /// Tells the format of the therapy data that a device data source delivers.
    /// </summary>
    public static class DeviceDataFormatType
    {
        /// <summary>
        /// Gets the format type of the therapy data from the given source.
        /// </summary>
        /// <param name="source">The device data source.</param>
        /// <returns>Legacy for trend summary devices, EVDAVIO for devices with device specific therapy data, else Unknown.</returns>
        public static FormatTypes FormatType(DeviceDataSource source)
        {
            switch (source)
            {
                case DeviceDataSource.ObsoleteAutoSetSmartAutoTrend:
                case DeviceDataSource.SmartAuto:
                case DeviceDataSource.ObsoleteBipapSV:
                case DeviceDataSource.ObsoleteBipapST:
                case DeviceDataSource.AutoSetForHer:
                case DeviceDataSource.ObsoleteBipapAVAutoSV:
                case DeviceDataSource.ObsoleteAutoSetIISleepTrend:
                case DeviceDataSource.Eclipse:
                case DeviceDataSource.ObsoleteSleepTrend2:
                case DeviceDataSource.ObsoleteA30SleepTrend:
                case DeviceDataSource.HealthKit3:
                case DeviceDataSource.BiPAPST:
                case DeviceDataSource.BiPAPAv:
                case DeviceDataSource.BiPAPS:
                case DeviceDataSource.CPAP:
                case DeviceDataSource.BiPAPAutoAdapt:
                case DeviceDataSource.AutoSetSTrend:
                case DeviceDataSource.AutoSetAVAuto:
                case DeviceDataSource.BiPAPASVAuto:
                case DeviceDataSource.AutoSetS8:
                case DeviceDataSource.AutoSetT:
                case DeviceDataSource.HealthKit2:
                    return FormatTypes.Legacy;

                case DeviceDataSource.HealthKit2009:
                case DeviceDataSource.HealthKit2011:
                case DeviceDataSource.HealthKitCSeries:
                case DeviceDataSource.HealthKit4:
                case DeviceDataSource.HealthKit4Autoset:
                case DeviceDataSource.EncoreAutoSV4:
                case DeviceDataSource.EncoreAutoSet:
                case DeviceDataSource.Legend:
                case DeviceDataSource.EncoreLegend:
                case DeviceDataSource.Encore:
                case DeviceDataSource.Smartphone:
                case DeviceDataSource.EaseAwake:
                case DeviceDataSource.Omnilab:
                    return FormatTypes.EVDAVIO;

                default:
                    return FormatTypes.Unknown;
            }
        }
    }
}
