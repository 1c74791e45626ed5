namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    /// <summary>
    /// New device statistic type. For legacy devices see <see cref="IStatistic"/>
    /// </summary>
    public enum StatisticType
    {
        /// <summary>
        /// Starts at 0 with no Invalid member, so an unset value reads as MinMaxAvgPct.
        /// </summary>
        MinMaxAvgPct = 0,
        Counter = 1,
        TimeAt = 2
    }
}
