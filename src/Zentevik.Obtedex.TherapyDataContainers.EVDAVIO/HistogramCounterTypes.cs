/*
 * Names the integer codes of event counters for devices that record histograms. Each member has an
 * explicit value, so reordering members does not change any code.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    /// <summary>
    /// Enum for event counters for devices supporting histograms.
    /// </summary>
    public enum HistogramCounterTypes
    {
        ApneaCount = 0,

        NRAHCount = 1,

        SecondsAtMeasuredValue = 2,

        HypopneaCount = 3,

        VariableBreathingCount = 4,

        FlowLimitationCount = 5,

        MildSnoreCount = 6,

        ModerateSnoreCount = 7,

        SevereSnoreCount = 8,

        /// <summary>
        /// Codes 9 to 14 have no member here.
        /// </summary>
        RERACount = 15,

        ObstructedAirwayApneaCount = 16,

        ClearAirwayApneaCount = 17
    }
}
