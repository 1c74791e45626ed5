namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    /// <summary>
    /// Enun of one of two types of Periodic waves formats, 
    /// so we can store waves in different sections easier
    /// </summary>
    public enum PeriodWaveletTypes
    {
        /// <summary>
        /// Compressed Period type wave stored in M0Series, Julius product types.
        /// </summary>
        CompressedPeriodic = 0x00,

        /// <summary>
        /// Uncompressed Period type wave, stored at 10 samples per second for all other new devices, 
        /// BPAP S, T, S/T, AvAPS, ASV, ASV4, AVAPS and Chinese devices.
        /// </summary>
        Periodic = 0x01,

        /// <summary>
        /// InValid is 0xFF, outside the two real formats 0x00 and 0x01. 0x00 is the default, so an
        /// unset value reads as CompressedPeriodic.
        /// </summary>
        InValid = 0xFF
    }
}
