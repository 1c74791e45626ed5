namespace Zentevik.Obtedex.TherapyDataContainers
{
    /// <summary>
    /// Therapy modes that a device can run a session in.
    /// </summary>
    public enum TherapyModes
    {
        Reserved = 0,

        CPAP,

        CPAP_PLUS,

        VariableCPAP,

        SmartStart,

        APAP,

        APAP_PLUS,

        APAP_CHECK,

        APAP_PLUS_CHECK,

        VariableAPAP,

        AutoTitrate,

        Bilevel,

        BIPAP,

        BIPAPS,

        ST,

        STAC,

        AVAPS,

        AVAPS_AE,

        Auto,

        ASV,

        BIPAPAutoSV,

        BIPAPAutoSVS
    }
}
