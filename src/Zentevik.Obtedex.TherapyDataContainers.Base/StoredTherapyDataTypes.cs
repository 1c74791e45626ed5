namespace Zentevik.Obtedex.TherapyDataContainers.Base
{
    /// <summary>
    /// Types of raw therapy data that are stored as they were received.
    /// </summary>
    public enum StoredTherapyDataTypes
    {
        Merlin,

        REMStar,

        Simplus,

        System60Series
    }
}
