/*
 * Holds the statistics of a ventilator trend session (pressure averages, an apnea counter, breath,
 * flow, leak and tidal averages) as typed entries in the inherited sessionStatistics lists. Each
 * getter looks its entry up by key through FindStatistic and returns StatValue, or 0 when nothing
 * is stored. Each setter overwrites a found entry or appends a new one to the list for its
 * StatisticType. The IPAP, EPAP and CPAP getters first test the constructor's therapy mode and
 * throw when the mode and the requested pressure disagree. Serialisation to XML is handled by the
 * base class.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.SessionSummary
{
    using System;
    using System.Xml;
    using Zentevik.Obtedex.TherapyDataContainers.DataParsing.Common;
    using Zentevik.Obtedex.TherapyDataContainers.Exception;

    /// <summary>
    /// Ventilator Trend Summary.
    /// </summary>
    [Serializable]
    public class VentilatorTrendSummary : TherapyDeviceSummary
    {
        /// <summary>
        /// Construct a Ventilator Trend session summary.
        /// </summary>
        /// <param name="mode">
        /// The Therapy mode associated with this Summary.
        /// </param>
        public VentilatorTrendSummary(TherapyModes mode)
        {
            // The inherited therapyMode field is set only here in this class. It decides which
            // pressure averages can be read: AvgCPAP in single-pressure modes, and AvgIPAP and
            // AvgEPAP in all others.
            this.therapyMode = mode;
        }

        /// <summary>
        /// Gets or sets the Average Inhaled (Inspiratory) Positive Airway Pressure.
        /// </summary>
        public float AvgIPAP
        {
            get
            {
                // The mode is tested before looking anything up. A single-pressure summary
                // therefore throws here even if an avgIPAP value was written through the setter.
                if (!TherapyModeUtilities.IsSinglePressureMode(this.therapyMode))
                {
                    MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.avgIPAP);
                    if (stat != null)
                    {
                        return stat.StatValue;
                    }
                }
                else
                {
                    // Throwing keeps a wrong-mode read from returning a plausible-looking 0.
                    // Callers must test the mode or catch InvalidSmartcardFormatException.
                    throw new InvalidSmartcardFormatException("CDB - Mode & Settings do not match");
                }

                // This is reached only in a non-single-pressure mode when no avgIPAP entry exists.
                return 0f;
            }

            set
            {
                // Writes are not mode-gated. Any value stored here while the mode is
                // single-pressure can never be read back through AvgIPAP.
                MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.avgIPAP);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    // This appends only when no entry was found, so repeated sets update one
                    // entry. The MinMaxAvgPct list must already exist at that index of
                    // sessionStatistics.
                    this.sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.avgIPAP, value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Average Exhaled (Expiratory) Positive Airway Pressure.
        /// </summary>
        public float AvgEPAP
        {
            get
            {
                // EPAP is readable under the same condition as IPAP, and the test runs before the
                // lookup.
                if (!TherapyModeUtilities.IsSinglePressureMode(this.therapyMode))
                {
                    MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.avgEPAP);
                    if (stat != null)
                    {
                        return stat.StatValue;
                    }
                }
                else
                {
                    throw new InvalidSmartcardFormatException("CDB - Mode & Settings do not match");
                }

                // 0f here means a dual-pressure summary without an avgEPAP entry.
                return 0f;
            }

            set
            {
                // Like the other pressure setters, this stores the value in any mode.
                MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.avgEPAP);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    this.sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.avgEPAP, value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Average Continuous Positive Airway Pressure.
        /// </summary>
        public float AvgCPAP
        {
            get
            {
                // The test is the reverse of the IPAP and EPAP getters. For example, a mode for
                // which IsSinglePressureMode is true lets AvgCPAP return its stored value, while
                // AvgIPAP and AvgEPAP throw.
                if (TherapyModeUtilities.IsSinglePressureMode(this.therapyMode))
                {
                    MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.avgCPAPPressure);
                    if (stat != null)
                    {
                        return stat.StatValue;
                    }
                }
                else
                {
                    // A dual-pressure summary asking for its CPAP average always lands here.
                    throw new InvalidSmartcardFormatException("CDB - Mode & Settings do not match");
                }

                return 0f;
            }

            set
            {
                // The CPAP value can be written regardless of mode.
                MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.avgCPAPPressure);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    this.sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.avgCPAPPressure, value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of apneas that have occurred.
        /// </summary>
        public uint ApneaCount
        {
            get
            {
                // The apnea counter lives in the StatisticType.Counter list and is found through
                // the CounterTypes overload of FindStatistic. It is not gated by mode.
                CounterStatistic stat = this.FindStatistic(CounterTypes.ApneaCounter);
                if (stat != null)
                {
                    return stat.StatValue;
                }

                // An absent counter reads as 0, which cannot be distinguished from a session with
                // no apneas.
                return 0;
            }

            set
            {
                CounterStatistic stat = this.FindStatistic(CounterTypes.ApneaCounter);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    // The given total replaces any earlier value; nothing is accumulated. Setting
                    // 2 and then 4 leaves 4.
                    this.sessionStatistics[(int)StatisticType.Counter].Add(new CounterStatistic(CounterTypes.ApneaCounter, value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Average Breaths per Minute.
        /// </summary>
        public float AvgBreathRate
        {
            get
            {
                // Breath rate is readable in every mode; an absent entry reads as 0f.
                MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.avgBreathRate);
                if (stat != null)
                {
                    return stat.StatValue;
                }

                return 0f;
            }

            set
            {
                MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.avgBreathRate);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    this.sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.avgBreathRate, value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Average Percentage of Patient Triggered Breaths.
        /// </summary>
        public float AvgTrigBreath
        {
            get
            {
                // The triggered-breath percentage is returned as stored, with no range check on
                // read or write.
                MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.pctPatientTrigBreath);
                if (stat != null)
                {
                    return stat.StatValue;
                }

                return 0f;
            }

            set
            {
                MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.pctPatientTrigBreath);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    this.sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.pctPatientTrigBreath, value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Average Peak Inspiratory Flow (Liters per Minute).
        /// </summary>
        public float AvgPeakInsFlow
        {
            get
            {
                // Peak inspiratory flow is readable in every mode; an absent entry reads as 0f.
                MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.avgPeakInspFlow);
                if (stat != null)
                {
                    return stat.StatValue;
                }

                return 0f;
            }

            set
            {
                MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.avgPeakInspFlow);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    this.sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.avgPeakInspFlow, value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Average Total Leak (Liters per Minute).
        /// </summary>
        public float AvgLeak
        {
            get
            {
                // Average total leak is stored as a MinMaxAvgPct entry keyed avgTotalLeak and is
                // readable in every mode.
                MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.avgTotalLeak);
                if (stat != null)
                {
                    return stat.StatValue;
                }

                return 0f;
            }

            set
            {
                MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.avgTotalLeak);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    // This appends to the MinMaxAvgPct list only when no avgTotalLeak entry was
                    // found, keeping one leak average per summary.
                    this.sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.avgTotalLeak, value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Average Minute Ventilation (Liters per Minute).
        /// </summary>
        public float AvgMinuteVent
        {
            get
            {
                // Minute ventilation has no mode gate; an absent entry reads as 0f.
                MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.avgMinuteVent);
                if (stat != null)
                {
                    return stat.StatValue;
                }

                return 0f;
            }

            set
            {
                MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.avgMinuteVent);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    this.sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.avgMinuteVent, value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Average Time between Inhaled Tidal Volume and Total Breath.
        /// </summary>
        public float AvgTiTotal
        {
            get
            {
                // The value is keyed avgTitTot and returned as stored, or 0f when absent.
                MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.avgTitTot);
                if (stat != null)
                {
                    return stat.StatValue;
                }

                return 0f;
            }

            set
            {
                MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.avgTitTot);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    // The first write creates the avgTitTot entry, and later writes overwrite it.
                    this.sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.avgTitTot, value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Average Exhaled Tidal Volume.
        /// </summary>
        public float AvgExhaledTidal
        {
            get
            {
                // Exhaled tidal volume has no mode gate; an absent entry reads as 0f.
                MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.avgExhaledTidalVolume);
                if (stat != null)
                {
                    return stat.StatValue;
                }

                return 0f;
            }

            set
            {
                MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.avgExhaledTidalVolume);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    this.sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.avgExhaledTidalVolume, value));
                }
            }
        }

        /// <summary>
        /// Encodes the Ventilator Trend Summary into XML.
        /// </summary>
        /// <param name="document"> 
        /// The document context in which to create the node.
        /// </param>
        /// <returns>The XML encoded Ventilator Trend.Summary.</returns>
        public override XmlNode ToXml(XmlDocument document)
        {
            // The encoding comes wholly from the base class's ToXml; this class adds nothing to
            // it.
            return base.ToXml(document);
        }

        /// <summary>
        /// Get the Summary type.
        /// </summary>
        /// <returns>The Ventilator Trend Session Summary Type.</returns>
        public override SessionSummaryTypes SessionSummaryType()
        {
            // This returns a fixed tag that is the same for every instance, independent of the
            // therapy mode.
            return SessionSummaryTypes.VentilatorTrend;
        }
    }
}
