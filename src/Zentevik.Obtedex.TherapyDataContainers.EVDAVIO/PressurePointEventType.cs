/*
 * Names the kinds of pressure point events. Invalid sits at 255, apart from the real kinds 0 to 5.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    /// <summary>
    /// PressurePoint types
    /// </summary>
    public enum PressurePointEventType
    {
        CPAP = 0,

        IPAP = 1,

        EPAP = 2,

        MaxAttainedIPAP = 3,

        MinAttainedIPAP = 4,

        AdaptiveThresholdPressure = 5,

        Invalid = 255
    }
}
