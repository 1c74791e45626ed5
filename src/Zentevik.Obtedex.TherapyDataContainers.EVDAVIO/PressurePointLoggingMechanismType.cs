namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    /// <summary>
    /// Special (device specific) logging mechanism used in some BiPAP models.
    /// </summary>
    public enum PressurePointLoggingMechanismType
    {
        /// <summary>
        /// Only @ start of pressure interval
        /// </summary>
        StartOfPressureIntervalOnly,
        
        /// <summary>
        /// At the start of the pressure interval and at the end of pressure interval but not all changes in between
        /// </summary>
        StartAndEndOfPressureInterval
    }
}
