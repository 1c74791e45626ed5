namespace Zentevik.Obtedex.TherapyDataContainers.Base
{
    /// <summary>
    /// Category of the source that the therapy data came from.
    /// </summary>
    public enum SourceCategories
    {
        None = 0,

        Device
    }
}
