namespace Zentevik.Obtedex.TherapyDataContainers
{
    /// <summary>
    /// Kind of device interaction that delivered the therapy data.
    /// </summary>
    public enum InteractionTypes
    {
        Download
    }
}
