namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    /// <summary>
    /// Therapy events that last over a period of time.
    /// </summary>
    public enum DurationBasedTherapyEventType
    {
        LargeLeak = 0,

        PeriodicBreathing = 1,

        VariableBreathing = 2,

        PressurePulse = 3,

        LargeLeakAH = 4,

        RelativeO2Desaturation = 5,

        TimedBreath = 6,

        /// <summary>
        /// Invalid is 255, which fits in one byte and lies well above the real types 0 to 6.
        /// </summary>
        Invalid = 255
    }
}
