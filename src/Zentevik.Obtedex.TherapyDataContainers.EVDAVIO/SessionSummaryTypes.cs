namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    /// <summary>
    /// Enun for existing types of Session Report Summaries
    /// </summary>
    public enum SessionSummaryTypes
    {

        /// <summary>
        /// Starts at 0x01, so an unset value (0) is neither a summary type nor None.
        /// </summary>
        SleepTrend = 0x01,
            
        SleepTrend2 = 0x02,

        SmartAutoTrend = 0x03,

        VentilatorTrend = 0x04,

        ClassicTrend = 0x05,

        /// <summary>
        /// Sleep Trend 3
        /// </summary>
        SleepTrend3 = 0x06,

        /// <summary>
        /// Ventilator Trend 2 - Ventilator Trend with Adaptive Servo Ventilation (DDD mode only) data
        /// </summary>
        VentilatorTrend2 = 0x07,

        /// <summary>
        /// Combination of Auto/Vent Trend information! 
        /// For exmple: for V-Series, this type is Vtrend + Strend. S-Series would have Strend + Synchtrend parameters and 
        /// M-Series would have strength trend results for all three layers.
        /// </summary>
        Synchrony = 0x08,

        QSeries2009 =0x09,

        /// <summary>
        /// Ventilator Trend 3 - version of Ventilator Trend2 with Autoset for Woman (VPAP Tx) variables
        /// </summary>
        VentilatorTrend3 = 0x0A,

        /// <summary>
        /// Active in M4, Maui, C-Series and L-Series.
        /// </summary>
        CSeries=0x0B,

        Oximetry= 0x0C,

        AutoSV4 = 0x0D,

        Merlin = 0x0E,

        QSeries2011B = 0x0F,

        Nirvana = 0x10,

        Omnilab = 0x11,

        Vent6 = 0x12,

        /// <summary>
        /// None is 0x0400 (1024), the same out-of-range value the session start and stop enums use
        /// for Invalid. Real summary types run 0x01 to 0x12 with no gaps.
        /// </summary>
        None = 0x0400
    }

}
