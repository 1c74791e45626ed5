using System;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    /// <summary>
    /// Enum of Flow Event Sub Types, for V-Series, AutoSV and M-Series
    /// </summary>
    public enum FlowEventType
    {
        /// <summary>
        /// Starts at 0, so an unset value reads as TotalLeak, not Invalid (255). Codes 0 to 10 have
        /// no gaps.
        /// </summary>
        TotalLeak = 0,
        PctTrigBreaths = 1,
        BreathRate = 2,
        ExhaledTidalVolume = 3,

        PeakInsFlow = 4,

        TiTot = 5,

        MinuteVent = 6,

        ApneaCount = 7,

        MaxAttainedIPAP = 8,

        MinAttainedIPAP = 9,

        UnintendedLeak = 10,

        Invalid = 255
    }
}
