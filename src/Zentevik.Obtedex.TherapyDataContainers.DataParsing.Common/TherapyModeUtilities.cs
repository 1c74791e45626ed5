namespace Zentevik.Obtedex.TherapyDataContainers.DataParsing.Common
{
    /// <summary>
    /// Groups the therapy modes into the classes that the summaries and sessions ask for.
    /// </summary>
    public static class TherapyModeUtilities
    {
        /// <summary>
        /// Determines whether the mode delivers a single pressure (CPAP and APAP modes).
        /// </summary>
        /// <param name="mode">The therapy mode.</param>
        /// <returns>True for a single pressure mode.</returns>
        public static bool IsSinglePressureMode(TherapyModes mode)
        {
            switch (mode)
            {
                case TherapyModes.CPAP:
                case TherapyModes.CPAP_PLUS:
                case TherapyModes.VariableCPAP:
                case TherapyModes.SmartStart:
                case TherapyModes.APAP:
                case TherapyModes.APAP_PLUS:
                case TherapyModes.APAP_CHECK:
                case TherapyModes.APAP_PLUS_CHECK:
                case TherapyModes.VariableAPAP:
                case TherapyModes.AutoTitrate:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Determines whether the mode delivers two pressures (IPAP and EPAP).
        /// </summary>
        /// <param name="mode">The therapy mode.</param>
        /// <returns>True for a bilevel mode.</returns>
        public static bool IsBiLevelMode(TherapyModes mode)
        {
            switch (mode)
            {
                case TherapyModes.Bilevel:
                case TherapyModes.BIPAP:
                case TherapyModes.BIPAPS:
                case TherapyModes.ST:
                case TherapyModes.STAC:
                case TherapyModes.AVAPS:
                case TherapyModes.AVAPS_AE:
                case TherapyModes.Auto:
                case TherapyModes.ASV:
                case TherapyModes.BIPAPAutoSV:
                case TherapyModes.BIPAPAutoSVS:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Determines whether the mode is an adaptive servo ventilation mode.
        /// </summary>
        /// <param name="mode">The therapy mode.</param>
        /// <returns>True for an ASV mode.</returns>
        public static bool IsASVMode(TherapyModes mode)
        {
            return mode == TherapyModes.ASV || mode == TherapyModes.BIPAPAutoSV || mode == TherapyModes.BIPAPAutoSVS;
        }

        /// <summary>
        /// Determines whether the mode, or its variant, titrates the pressure automatically.
        /// </summary>
        /// <param name="mode">The therapy mode.</param>
        /// <param name="variant">The variant of the therapy mode.</param>
        /// <returns>True for an auto mode or an auto variant of a mode.</returns>
        public static bool IsAutoMode(TherapyModes mode, TherapyModeVariantFlags variant)
        {
            switch (mode)
            {
                case TherapyModes.APAP:
                case TherapyModes.APAP_PLUS:
                case TherapyModes.APAP_CHECK:
                case TherapyModes.APAP_PLUS_CHECK:
                case TherapyModes.VariableAPAP:
                case TherapyModes.AutoTitrate:
                case TherapyModes.Auto:
                case TherapyModes.AVAPS_AE:
                case TherapyModes.BIPAPAutoSV:
                case TherapyModes.BIPAPAutoSVS:
                    return true;

                default:
                    return variant != TherapyModeVariantFlags.NoAutoVariant;
            }
        }
    }
}
