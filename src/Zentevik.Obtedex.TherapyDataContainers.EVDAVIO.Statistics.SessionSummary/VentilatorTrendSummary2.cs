/*
 * Holds an extended set of ventilator trend statistics as typed entries in the inherited
 * sessionStatistics lists, grouped by StatisticType: MinMaxAvgPct for pressure, flow, leak, index
 * and percentage values, Counter for apnea and CSR counts, and TimeAt for the large-leak duration.
 * Getters look up their entry by key through FindStatistic and fall back to a default when it is
 * absent. That default is 0 or TimeSpan.Zero for most properties, but float.MaxValue for
 * MinIPAPSetting. Setters overwrite a found entry or append a new one. The IPAP-related getters
 * throw when the constructor's mode is single-pressure.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.SessionSummary
{
    using System;
    using System.Xml;
    using Zentevik.Obtedex.TherapyDataContainers.DataParsing.Common;
    using Zentevik.Obtedex.TherapyDataContainers.Exception;

    /// <summary>
    /// Ventilator Trend Summary^2.
    /// </summary>
    [Serializable]
    public class VentilatorTrendSummary2 : TherapyDeviceSummary
    {
        /// <summary>
        /// Construct a Ventilator Trend^2 session summary.
        /// </summary>
        /// <param name="mode">
        /// The Therapy mode associated with this Summary.
        /// </param>
        public VentilatorTrendSummary2(TherapyModes mode)
        {
            // The mode is stored in the inherited therapyMode field. Here it gates only the four
            // IPAP and EPAP getters, since this class has no CPAP property.
            this.therapyMode = mode;
        }

        /// <summary>
        /// Gets or sets the Average Inhaled (Inspiratory) Positive Airway Pressure.
        /// </summary>
        public float AvgIPAP
        {
            get
            {
                // The mode test comes before the lookup, so a single-pressure summary throws even
                // when avgIPAP is stored.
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
                    // The exception is raised instead of returning 0, so a caller never receives a
                    // zero IPAP average for a mode that has no separate inspiratory pressure.
                    throw new InvalidSmartcardFormatException("CDB - Mode & Settings do not match");
                }

                // This is reached only in a dual-pressure mode with no avgIPAP entry.
                return 0f;
            }

            set
            {
                // The setter ignores the mode. A value stored in a single-pressure summary remains
                // in the list but is unreadable through this getter.
                MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.avgIPAP);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    // This appends only when no entry was found, so repeated sets update a single
                    // avgIPAP entry. The MinMaxAvgPct list must already be present at that index.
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
                // EPAP is gated exactly like IPAP and throws for single-pressure modes before any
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

                // 0f means a dual-pressure summary without an avgEPAP entry.
                return 0f;
            }

            set
            {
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
        /// Gets or sets the Minimum Inhaled (Inspiratory) Positive Airway Pressure Setting.
        /// </summary>
        public float MinIPAPSetting
        {
            get
            {
                // The pressure-setting bounds are gated the same way as the averages, so reading
                // them in a single-pressure mode throws.
                if (!TherapyModeUtilities.IsSinglePressureMode(this.therapyMode))
                {
                    MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.minIPAPSetting);
                    if (stat != null)
                    {
                        return stat.StatValue;
                    }
                }
                else
                {
                    throw new InvalidSmartcardFormatException("CDB - Mode & Settings do not match");
                }

                // When no entry exists this returns float.MaxValue, not 0. Any real stored minimum
                // therefore compares as smaller than the default. If both bounds are absent, this
                // reads about 3.4e38 while MaxIPAPSetting reads 0, so a min-not-above-max check on
                // the pair fails.
                return float.MaxValue;
            }

            set
            {
                // The minimum setting can be written in any mode; the mode check happens only on
                // read.
                MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.minIPAPSetting);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    this.sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.minIPAPSetting, value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Maximum Inhaled (Inspiratory) Positive Airway Pressure Setting.
        /// </summary>
        public float MaxIPAPSetting
        {
            get
            {
                if (!TherapyModeUtilities.IsSinglePressureMode(this.therapyMode))
                {
                    // The maximum setting is readable only in a dual-pressure mode, like the
                    // minimum.
                    MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.maxIPAPSetting);
                    if (stat != null)
                    {
                        return stat.StatValue;
                    }
                }
                else
                {
                    throw new InvalidSmartcardFormatException("CDB - Mode & Settings do not match");
                }

                // The absent default is 0, the opposite extreme from MinIPAPSetting's
                // float.MaxValue. The int literal is converted to 0f by the float return type.
                return 0;
            }

            set
            {
                // Writes are not gated by mode.
                MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.maxIPAPSetting);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    this.sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.maxIPAPSetting, value));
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
                // The apnea counter is stored in the Counter list through the CounterTypes
                // overload. It is not mode-gated and reads as 0 when absent.
                CounterStatistic stat = this.FindStatistic(CounterTypes.ApneaCounter);
                if (stat != null)
                {
                    return stat.StatValue;
                }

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
                    // The given total replaces the old count rather than adding to it: setting 2
                    // and then 4 leaves 4.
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
                // either side.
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
                // Average total leak is keyed avgTotalLeak, separate from the maxTotalLeak and
                // ninetyPctTotalLeak entries below. All three sit in the same MinMaxAvgPct list.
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
                    this.sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.avgTotalLeak, value));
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
                // The avgTitTot value is returned as stored, or 0f when absent.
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
                // Exhaled tidal volume is readable in every mode; an absent entry reads as 0f.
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
        /// Gets or sets the Average Peak Inspiratory Positive Airway Pressure.
        /// </summary>
        public float AvgPeakIPAP
        {
            get
            {
                // Unlike AvgIPAP, this peak IPAP average has no mode gate. It can be read in a
                // single-pressure mode, returning the stored value or 0f.
                MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.avgPeakIPAP);
                if (stat != null)
                {
                    return stat.StatValue;
                }

                return 0f;
            }

            set
            {
                MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.avgPeakIPAP);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    // The avgPeakIPAP entry is separate from the avgIPAP entry, so setting one
                    // never changes the other.
                    this.sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.avgPeakIPAP, value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Nights in Periodic Breathing as a percentage of total Nights in a Summary.
        /// </summary>
        public float PctNightInPeriodicBreathing
        {
            get
            {
                // The periodic-breathing percentage is returned unchecked. Nothing ties it to the
                // CSR percentage or limits it to 0 to 100.
                MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.pctNightInPeriodicBreathing);
                if (stat != null)
                {
                    return stat.StatValue;
                }

                return 0f;
            }

            set
            {
                MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.pctNightInPeriodicBreathing);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    this.sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.pctNightInPeriodicBreathing, value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Nights in CSR as a percentage of total Nights in a Summary.
        /// </summary>
        public float PctNightInCSR
        {
            get
            {
                // pctNightInCSR is a stored percentage, distinct from the CSR counter further
                // down, which lives in the Counter list.
                MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.pctNightInCSR);
                if (stat != null)
                {
                    return stat.StatValue;
                }

                return 0f;
            }

            set
            {
                MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.pctNightInCSR);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    this.sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.pctNightInCSR, value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Maximum Total Leak.
        /// </summary>
        public float MaxLeak
        {
            get
            {
                // Maximum total leak shares the MinMaxAvgPct list with the average and
                // 90th-percentile leak, and is told apart only by its key.
                MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.maxTotalLeak);
                if (stat != null)
                {
                    return stat.StatValue;
                }

                return 0f;
            }

            set
            {
                MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.maxTotalLeak);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    this.sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.maxTotalLeak, value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the 90th Percentile Total Leak.
        /// </summary>
        public float NinetyPctLeak
        {
            get
            {
                // The 90th-percentile leak reads as 0f when absent. No ordering against AvgLeak or
                // MaxLeak is enforced.
                MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.ninetyPctTotalLeak);
                if (stat != null)
                {
                    return stat.StatValue;
                }

                return 0f;
            }

            set
            {
                MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.ninetyPctTotalLeak);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    this.sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.ninetyPctTotalLeak, value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the time that there was a large leak.
        /// </summary>
        public TimeSpan MinutesLargeLeak
        {
            get
            {
                // This duration is held as a TimeAtStatistic in the StatisticType.TimeAt list and
                // found through the TimeAtTypes overload of FindStatistic. It is returned as a
                // TimeSpan, so a stored 90 minutes reads back with TotalMinutes equal to 90.
                TimeAtStatistic stat = this.FindStatistic(TimeAtTypes.TimeAtLargeLeak);
                if (stat != null)
                {
                    return stat.StatValue;
                }

                // An absent entry reads as TimeSpan.Zero, indistinguishable from a session with no
                // large-leak time.
                return TimeSpan.Zero;
            }

            set
            {
                TimeAtStatistic stat = this.FindStatistic(TimeAtTypes.TimeAtLargeLeak);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    // New durations go into the TimeAt list, the only property in this class that
                    // writes there.
                    this.sessionStatistics[(int)StatisticType.TimeAt].Add(new TimeAtStatistic(TimeAtTypes.TimeAtLargeLeak, value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Apnea Index.
        /// </summary>
        public float ApneaIndex
        {
            get
            {
                // The apnea index is a float MinMaxAvgPct entry, separate from the uint ApneaCount
                // counter. Setting one does not update the other.
                MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.ApneaIndex);
                if (stat != null)
                {
                    return stat.StatValue;
                }

                return 0f;
            }

            set
            {
                MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.ApneaIndex);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    this.sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.ApneaIndex, value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Hypopnea Index.
        /// </summary>
        public float HypopneaIndex
        {
            get
            {
                // The hypopnea index reads as 0f when absent and is stored independently of the
                // apnea index.
                MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.HypopneaIndex);
                if (stat != null)
                {
                    return stat.StatValue;
                }

                return 0f;
            }

            set
            {
                MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.HypopneaIndex);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    this.sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.HypopneaIndex, value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of times Cheyne-Stokes Respiration occurred.
        /// </summary>
        public uint CSR
        {
            get
            {
                // The CSR counter is a uint in the Counter list, keyed CounterTypes.CSR. It reads
                // as 0 when absent.
                CounterStatistic stat = this.FindStatistic(CounterTypes.CSR);
                if (stat != null)
                {
                    return stat.StatValue;
                }

                return 0;
            }

            set
            {
                CounterStatistic stat = this.FindStatistic(CounterTypes.CSR);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    // The given value replaces the stored count rather than being added to it.
                    this.sessionStatistics[(int)StatisticType.Counter].Add(new CounterStatistic(CounterTypes.CSR, value));
                }
            }
        }

        /// <summary>
        /// Encodes the Ventilator Trend Summary^2 into XML.
        /// </summary>
        /// <param name="document"> 
        /// The document context in which to create the node.
        /// </param>
        /// <returns>The XML encoded Ventilator Trend Summary^2.</returns>
        public override XmlNode ToXml(XmlDocument document)
        {
            // XML output is the base class's encoding unchanged, including for the TimeAt entry.
            return base.ToXml(document);
        }

        /// <summary>
        /// Get the Ventilator Trend Summary^2 type.
        /// </summary>
        /// <returns>The Ventilator Trend Summary^2 Type.</returns>
        public override SessionSummaryTypes SessionSummaryType()
        {
            // This returns a fixed tag, distinct from the one used by VentilatorTrendSummary, and
            // the same for every instance whatever the mode.
            return SessionSummaryTypes.VentilatorTrend2;
        }
    }
}
