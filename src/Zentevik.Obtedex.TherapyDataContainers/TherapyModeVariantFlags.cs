namespace Zentevik.Obtedex.TherapyDataContainers
{
    /// <summary>
    /// Variant of a therapy mode, telling whether it runs as an auto mode.
    /// </summary>
    public enum TherapyModeVariantFlags
    {
        NoAutoVariant = 0,

        AutoVariant
    }
}
