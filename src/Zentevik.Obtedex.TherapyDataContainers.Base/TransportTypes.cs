namespace Zentevik.Obtedex.TherapyDataContainers.Base
{
    /// <summary>
    /// Transportation link over which the therapy data was transported.
    /// </summary>
    public enum TransportTypes
    {
        Undefined = 0,

        Modem
    }
}
