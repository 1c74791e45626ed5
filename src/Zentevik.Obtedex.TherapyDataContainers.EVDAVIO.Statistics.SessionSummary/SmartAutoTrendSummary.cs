/*
 * Exposes a session summary for Smart Auto Trend as typed properties over the statistic lists
 * inherited from TherapyDeviceSummary. Each getter looks up one statistic by type key through
 * FindStatistic and returns its StatValue, or a fallback: float.MaxValue for the minimums,
 * TimeSpan.Zero for durations and 0 otherwise. No getter here checks the therapy mode. Each setter
 * changes the entry the lookup returns, or appends a new entry to the sessionStatistics bucket for
 * its kind. XML output comes from the base class, and SessionSummaryType reports SmartAutoTrend.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.SessionSummary
{
    using System;
    using System.Xml;

    using Encore.Logger;
    using Utilities;
    using Exception;

    /// <summary>
    /// Container that represents a session summary used with the Smart Auto Trend.
    /// </summary>
    [Serializable]
    public class SmartAutoTrendSummary : TherapyDeviceSummary, IXmlDebug
    {
        /// <summary>
        /// Stores the therapy mode in the inherited field. No property in this class reads that
        /// field, so every stored value is returned whatever the mode.
        /// </summary>
        public SmartAutoTrendSummary(TherapyModes mode) : base()
        {
            // Set once here, because nothing else in this class writes it.
            this.therapyMode = mode;
        }

        /// <summary>
        /// Computes or returns the machine calculated Min CPAP Setting.
        /// </summary>
        public float MinTitratedCPAP
        {
            get
            {
                // Unlike the Sleep Trend 2 version, this getter has no mode gate. A stored
                // minAPAPpressure value is returned in any mode.
                MinMaxAvgPctStatistic minAPAPpressure = this.FindStatistic(MMAPTypes.minAPAPpressure);
                if (minAPAPpressure != null)
                {
                    return minAPAPpressure.StatValue;
                }

                // Returns float.MaxValue when no entry exists, so an absent minimum never wins a
                // minimum comparison. For example, Math.Min(5, MinTitratedCPAP) stays 5.
                return float.MaxValue;

            }
            set
            {
                // The setter finds and reuses an existing entry, so repeated sets overwrite the
                // value rather than appending a new entry each time, as long as the lookup finds
                // the entry.
                MinMaxAvgPctStatistic minAPAPpressure = this.FindStatistic(MMAPTypes.minAPAPpressure);
                if (minAPAPpressure != null)
                {
                    minAPAPpressure.StatValue = value;
                    return;
                }

                // The bucket is indexed by the StatisticType value cast to int, so the base class
                // must have created the list at that position.
                sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.minAPAPpressure, value));
            }
        }

        /// <summary>
        /// Computes or returns the machine calculated Max CPAP Setting.
        /// </summary>
        public float MaxTitratedCPAP
        {
            get
            {
                // Reads maxAPAPpressure, which is a different key from the maxAPAPSetting key
                // behind OverallMaxPressureSetting.
                MinMaxAvgPctStatistic maxAPAPpressure = this.FindStatistic(MMAPTypes.maxAPAPpressure);
                if (maxAPAPpressure != null)
                {
                    return maxAPAPpressure.StatValue;
                }

                // A missing maximum reads 0. With no data at all, MinTitratedCPAP is
                // float.MaxValue and this is 0.
                return 0;
            }
            set
            {
                MinMaxAvgPctStatistic maxAPAPpressure = this.FindStatistic(MMAPTypes.maxAPAPpressure);
                if (maxAPAPpressure != null)
                {
                    maxAPAPpressure.StatValue = value;
                    return;
                }

                sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.maxAPAPpressure, value));
            }
        }

        /// <summary>
        /// Computes or returns the machine calculated Variable Breathing Index.
        /// </summary>
        public float VariableBreathingIndex
        {
            get
            {
                // This index appears only in this summary type. It is stored under MinMaxAvgPct as
                // a float, which differs from the TimeAt duration that Sleep Trend 2 keeps for
                // variable breathing.
                MinMaxAvgPctStatistic varBreathIndex = this.FindStatistic(MMAPTypes.VariableBreathingIndex);
                if (varBreathIndex != null)
                {
                    return varBreathIndex.StatValue;
                }

                return 0;
            }
            set
            {
                MinMaxAvgPctStatistic varBreathIndex = this.FindStatistic(MMAPTypes.VariableBreathingIndex);
                if (varBreathIndex != null)
                {
                    varBreathIndex.StatValue = value;
                    return;
                }

                sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.VariableBreathingIndex, value));
            }
        }

        /// <summary>
        /// Computes or returns the machine calculated Nasal RERA Index.
        /// </summary>
        public float NRAHIndex
        {
            get
            {
                // The index keys from here on work exactly as in the Sleep Trend 2 summary, except
                // that no mode is checked.
                MinMaxAvgPctStatistic nasalRERA = this.FindStatistic(MMAPTypes.NRAHIndex);
                if (nasalRERA != null)
                {
                    return nasalRERA.StatValue;
                }

                return 0;
            }
            set
            {
                MinMaxAvgPctStatistic nasalRERA = this.FindStatistic(MMAPTypes.NRAHIndex);
                if (nasalRERA != null)
                {
                    nasalRERA.StatValue = value;
                    return;
                }

                sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.NRAHIndex, value));
            }
        }

        /// <summary>
        /// Computes or returns the machine calculated Severe Snoring Index.
        /// </summary>
        public float SevereSnoringIndex
        {
            get
            {
                MinMaxAvgPctStatistic severeSnoring = this.FindStatistic(MMAPTypes.SevereSnoreIndex);
                if (severeSnoring != null)
                {
                    return severeSnoring.StatValue;
                }

                return 0;
            }
            set
            {
                MinMaxAvgPctStatistic severeSnoring = this.FindStatistic(MMAPTypes.SevereSnoreIndex);
                if (severeSnoring != null)
                {
                    severeSnoring.StatValue = value;
                    return;
                }

                sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.SevereSnoreIndex, value));
            }
        }

        /// <summary>
        /// Computes or returns the machine calculated Flow Limitation Index.
        /// </summary>
        public float FlowLimitationIndex
        {
            get
            {
                // A missing FlowLimitationIndex entry reads as 0, which a caller cannot tell apart
                // from a stored 0.
                MinMaxAvgPctStatistic flowLimitation = this.FindStatistic(MMAPTypes.FlowLimitationIndex);
                if (flowLimitation != null)
                {
                    return flowLimitation.StatValue;
                }

                return 0;
            }
            set
            {
                MinMaxAvgPctStatistic flowLimitation = this.FindStatistic(MMAPTypes.FlowLimitationIndex);
                if (flowLimitation != null)
                {
                    flowLimitation.StatValue = value;
                    return;
                }

                sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.FlowLimitationIndex, value));
            }
        }

        /// <summary>
        /// Computes or returns the machine calculated Hypopnea Index.
        /// </summary>
        public float HypopneaIndex
        {
            get
            {
                MinMaxAvgPctStatistic hypopnea = this.FindStatistic(MMAPTypes.HypopneaIndex);
                if (hypopnea != null)
                {
                    return hypopnea.StatValue;
                }

                return 0;
            }
            set
            {
                MinMaxAvgPctStatistic hypopnea = this.FindStatistic(MMAPTypes.HypopneaIndex);
                if (hypopnea != null)
                {
                    hypopnea.StatValue = value;
                    return;
                }

                sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.HypopneaIndex, value));
            }
        }

        /// <summary>
        /// Computes or returns the machine calculated Apnea Index.
        /// </summary>
        public float ApneaIndex
        {
            get
            {
                MinMaxAvgPctStatistic apnea = this.FindStatistic(MMAPTypes.ApneaIndex);
                if (apnea != null)
                {
                    return apnea.StatValue;
                }

                return 0;
            }
            set
            {
                MinMaxAvgPctStatistic apnea = this.FindStatistic(MMAPTypes.ApneaIndex);
                if (apnea != null)
                {
                    apnea.StatValue = value;
                    return;
                }

                sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.ApneaIndex, value));
            }
        }

        /// <summary>
        /// Computes or returns the machine calculated Ninety Percent Leak.
        /// </summary>
        public float NinetyPctLeak
        {
            get
            {
                // Each of the three leak properties has its own key, and each is updated or
                // appended independently.
                MinMaxAvgPctStatistic totalLeak = this.FindStatistic(MMAPTypes.ninetyPctTotalLeak);
                if (totalLeak != null)
                {
                    return totalLeak.StatValue;
                }

                return 0;
            }
            set
            {
                MinMaxAvgPctStatistic totalLeak = this.FindStatistic(MMAPTypes.ninetyPctTotalLeak);
                if (totalLeak != null)
                {
                    totalLeak.StatValue = value;
                    return;
                }

                sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.ninetyPctTotalLeak, value));
            }
        }

        /// <summary>
        /// Computes or returns the machine calculated Avg Leak.
        /// </summary>
        public float AvgLeak
        {
            get
            {
                MinMaxAvgPctStatistic totalLeak = this.FindStatistic(MMAPTypes.avgTotalLeak);
                if (totalLeak != null)
                {
                    return totalLeak.StatValue;
                }

                return 0;
            }
            set
            {
                MinMaxAvgPctStatistic totalLeak = this.FindStatistic(MMAPTypes.avgTotalLeak);
                if (totalLeak != null)
                {
                    totalLeak.StatValue = value;
                    return;
                }

                sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.avgTotalLeak, value));
            }
        }

        /// <summary>
        /// Computes or returns the machine calculated Max Leak.
        /// </summary>
        public float MaxLeak
        {
            get
            {
                MinMaxAvgPctStatistic totalLeak = this.FindStatistic(MMAPTypes.maxTotalLeak);
                if (totalLeak != null)
                {
                    return totalLeak.StatValue;
                }

                return 0;
            }
            set
            {
                MinMaxAvgPctStatistic totalLeak = this.FindStatistic(MMAPTypes.maxTotalLeak);
                if (totalLeak != null)
                {
                    totalLeak.StatValue = value;
                    return;
                }

                sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.maxTotalLeak, value));
            }
        }

        /// <summary>
        /// Computes or returns the machine calculated ninety Percentile Pressure.
        /// </summary>
        public float NinetyPctPressure
        {
            get
            {
                // With no mode gate, this returns the stored ninetyPctCPAPPressure entry for any
                // mode.
                MinMaxAvgPctStatistic ninetyPct = this.FindStatistic(MMAPTypes.ninetyPctCPAPPressure);
                if (ninetyPct != null)
                {
                    return ninetyPct.StatValue;
                }

                return 0;
            }
            set
            {
                MinMaxAvgPctStatistic ninetyPct = this.FindStatistic(MMAPTypes.ninetyPctCPAPPressure);
                if (ninetyPct != null)
                {
                    ninetyPct.StatValue = value;
                    return;
                }

                sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.ninetyPctCPAPPressure, value));
            }
        }

        /// <summary>
        /// Computes or returns the machine calculated Average Pressure.
        /// </summary>
        public float AvgPressure
        {
            get
            {
                // The property is named AvgPressure here, while Sleep Trend 2 uses
                // AveragePressure, but both read the avgCPAPPressure key.
                MinMaxAvgPctStatistic avgPressure = this.FindStatistic(MMAPTypes.avgCPAPPressure);
                if (avgPressure != null)
                {
                    return avgPressure.StatValue;
                }

                return 0;
            }
            set
            {
                MinMaxAvgPctStatistic avgPressure = this.FindStatistic(MMAPTypes.avgCPAPPressure);
                if (avgPressure != null)
                {
                    avgPressure.StatValue = value;
                    return;
                }

                sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.avgCPAPPressure, value));
            }
        }
        /// <summary>
        /// Computes or returns the machine calculated Min Large Leak.
        /// </summary>
        public TimeSpan MinutesLargeLeak
        {
            get
            {
                // The FindStatistic overload that takes a TimeAtTypes key returns a
                // TimeAtStatistic, so the value is a TimeSpan and the unit is up to the caller,
                // whatever the property name says.
                TimeAtStatistic largeLeak = this.FindStatistic(TimeAtTypes.TimeAtLargeLeak);
                if (largeLeak != null)
                {
                    return largeLeak.StatValue;
                }

                // A missing duration reads as TimeSpan.Zero.
                return TimeSpan.Zero;
            }
            set
            {
                TimeAtStatistic largeLeak = this.FindStatistic(TimeAtTypes.TimeAtLargeLeak);
                if (largeLeak != null)
                {
                    largeLeak.StatValue = value;
                    return;
                }

                // Durations are stored in the TimeAt bucket, not with the float statistics.
                sessionStatistics[(int)StatisticType.TimeAt].Add(new TimeAtStatistic(TimeAtTypes.TimeAtLargeLeak, value));
            }
        }

        /// <summary>
        /// Computes or returns the machine calculated Secs Apnea.
        /// </summary>
        public TimeSpan SecondsApnea
        {
            get
            {
                // SecondsApnea returns the stored span unchanged, and callers convert it to
                // seconds themselves.
                TimeAtStatistic apnea = this.FindStatistic(TimeAtTypes.TimeAtApnea);
                if (apnea != null)
                {
                    return apnea.StatValue;
                }

                return TimeSpan.Zero;
            }
            set
            {
                TimeAtStatistic apnea = this.FindStatistic(TimeAtTypes.TimeAtApnea);
                if (apnea != null)
                {
                    apnea.StatValue = value;
                    return;
                }

                sessionStatistics[(int)StatisticType.TimeAt].Add(new TimeAtStatistic(TimeAtTypes.TimeAtApnea, value));
            }
        }

        /// <summary>
        /// Computes or returns the machine calculated minimum pressure setting.
        /// </summary>
        public float OverallMinPressureSetting
        {
            get
            {
                // Uses the same minAPAPSetting key as MinAPAPSetting in the Sleep Trend 2 summary,
                // under a different property name.
                MinMaxAvgPctStatistic minAPAPSetting = this.FindStatistic(MMAPTypes.minAPAPSetting);
                if (minAPAPSetting != null)
                {
                    return minAPAPSetting.StatValue;
                }

                // Falls back to float.MaxValue, in line with the other minimum in this class.
                return float.MaxValue;
            }
            set
            {
                MinMaxAvgPctStatistic minAPAPSetting = this.FindStatistic(MMAPTypes.minAPAPSetting);
                if (minAPAPSetting != null)
                {
                    minAPAPSetting.StatValue = value;
                    return;
                }

                // Appends a new entry only when the lookup finds none, so there is at most one
                // minAPAPSetting entry as long as the lookup keeps finding it.
                sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.minAPAPSetting, value));
            }
        }
        /// <summary>
        /// Computes or returns the machine calculated maximum pressure setting.
        /// </summary>
        public float OverallMaxPressureSetting
        {
            get
            {
                // Reads maxAPAPSetting, the counterpart of the key read by
                // OverallMinPressureSetting.
                MinMaxAvgPctStatistic maxAPAPSetting = this.FindStatistic(MMAPTypes.maxAPAPSetting);
                if (maxAPAPSetting != null)
                {
                    return maxAPAPSetting.StatValue;
                }

                // Returns 0 for a missing maximum. On an empty summary the overall range reads
                // float.MaxValue to 0.
                return 0;
            }
            set
            {
                MinMaxAvgPctStatistic maxAPAPSetting = this.FindStatistic(MMAPTypes.maxAPAPSetting);
                if (maxAPAPSetting != null)
                {
                    maxAPAPSetting.StatValue = value;
                    return;
                }

                // Writes the value whatever the current minimum is, so nothing here keeps the
                // minimum at or below the maximum.
                sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.maxAPAPSetting, value));
            }
        }

        /// <summary>
        /// Generate an XML representation of this container when the Log method is called.
        /// </summary>
        /// <param name="document">Reference to the parent xml document.</param>
        /// <returns>XMLNode object of the current container.</returns>
        public override XmlNode ToXml(XmlDocument document)
        {
            // Serialization is left entirely to the base class.
            return base.ToXml(document);
        }

        /// <summary>
        /// Returns the tag that marks this container as a Smart Auto Trend summary.
        /// </summary>
        public override SessionSummaryTypes SessionSummaryType()
        {
            return SessionSummaryTypes.SmartAutoTrend;
        }
    }
}
