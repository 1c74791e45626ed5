namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    /// <summary>
    /// Periodic channel types for M-Series, V-Series
    /// </summary>
    public enum PeriodicChannelTypes
    {
        /// <summary>
        /// Starts at 0, so an unset value reads as Flow, not Invalid.
        /// </summary>
        Flow = 0,
        HeartRate = 1,
        O2Saturation = 2,
        CombinedPressure = 3,

        /// <summary>
        /// Unknown channel
        /// </summary>
        Invalid = 255
    }
}
