namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    /// <summary>
    /// Types of time at whatever event (converted in minutes)
    /// </summary>
    public enum TimeAtTypes
    {
        /// <summary>
        /// Starts at 1, so 0 (an unset value) names no type.
        /// </summary>
        TimeAtLargeLeak = 1,

        TimeAtApnea = 2,

        TimeAtVariableBreathing = 3,

        TimeAtPeriodicBreathing = 4,

        
        /// <summary>
        /// 5 has no member, so numbering resumes at 6.
        /// </summary>
        TimeAtObstructedAirwayApnea = 6,
        TimeAtClearAirwayApnea = 7,
        TimeAtDesaturation88AndBelow = 8,
        /// <summary>
        /// The humidification types that follow, 10 to 15, continue this same numbering rather than
        /// using a separate range.
        /// </summary>
        TimeAtExcessivePressure = 9,

        /// <summary>
        /// Time of therapy session spent in classic humidification (Nirvana product only /  Legacy).
        /// </summary>
        TimeInClassicHumidification = 10,
        /// <summary>
        /// Time of therapy session spent in system one humidification (Nirvana product only).
        /// </summary>
        TimeInSystemOneHumidification = 11,
        /// <summary>
        /// Time of therapy session spent in heated tube humidification (Nirvana product only /  Legacy).
        /// </summary>
        TimeInHeatedTubeHumidification = 12,
        /// <summary>
        /// Time of therapy session spent in passover humidification (Nirvana product only /  Legacy).
        /// </summary>
        TimeInPassoverHumidification = 13,
        /// <summary>
        /// Time of therapy session spent disconnected from humidifier (Nirvana product only).
        /// </summary>
        TimeInDisconnectedHumidification = 14,
        /// <summary>
        /// Time of therapy session spent in error (Nirvana product only / Legacy).
        /// </summary>
        TimeInErrorHumidification = 15
    }
}
