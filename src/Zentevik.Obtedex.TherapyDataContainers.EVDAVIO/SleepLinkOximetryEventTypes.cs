/*
 * Names oximetry event kinds by codes 0 to 3, with Invalid set apart at 255.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    /// <summary>
    /// Oximetry event types.
    /// </summary>
    public enum SleepLinkOximetryEventTypes
    {
        SPO2Percent = 0,

        DeSatOnsetSPO2 = 1,

        DeSatMinSPO2 = 2,

        LowSatPercent = 3,

        Invalid = 255
    }
}
