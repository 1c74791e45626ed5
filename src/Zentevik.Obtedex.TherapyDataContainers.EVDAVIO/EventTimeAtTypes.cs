namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    /// <summary>
    /// EventTime types supported for new devices (QSeries, V-Series, AutoSV and M-Series)
    /// </summary>
    public enum EventTimeAtTypes
    {
        /// <summary>
        /// Starts at 0, so an unset value reads as timeAtLargeLeak, not Invalid.
        /// </summary>
        timeAtLargeLeak = 0,
        timeAtApnea = 1,
        timeAtVarBreathing = 2,
        Invalid = 255
    }
}
