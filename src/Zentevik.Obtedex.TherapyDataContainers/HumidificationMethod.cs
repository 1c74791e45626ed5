namespace Zentevik.Obtedex.TherapyDataContainers
{
    /// <summary>
    /// Method of humidification, if humidification is installed on the device.
    /// </summary>
    public enum HumidificationMethod
    {
        Unknown = 0,

        NotApplicable
    }
}
