namespace Zentevik.Obtedex.TherapyDataContainers.Base
{
    /// <summary>
    /// Format of the therapy data that a device interaction delivers.
    /// </summary>
    public enum FormatTypes
    {
        Unknown = 0,

        /// <summary>
        /// Legacy devices, summarized in trend summaries.
        /// </summary>
        Legacy,

        /// <summary>
        /// The new data container, with device specific therapy data.
        /// </summary>
        EVDAVIO
    }
}
