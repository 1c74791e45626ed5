/*
 * Exposes a session summary for Sleep Trend 2 as typed properties over the statistic lists
 * inherited from TherapyDeviceSummary. Each getter looks up one statistic by its type key through
 * an overload of FindStatistic and returns that entry's StatValue, or a fallback when the lookup
 * returns null. Many getters also return the fallback unless the therapy mode fixed by the
 * constructor is one the property lists. Each setter changes the entry the lookup returns, or else
 * appends a new entry to the sessionStatistics bucket for its kind, and it never checks the mode.
 * XML output is left to the base class, and SessionSummaryType reports SleepTrend2.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.SessionSummary
{
    using System;
    using System.Xml;

    using Encore.Logger;
    using Utilities;
    using Exception;

    /// <summary>
    /// Container that represents a session summary used with the Sleep Trend 2.
    /// </summary>
    [Serializable]
    public class SleepTrendSummary2 : TherapyDeviceSummary, IXmlDebug
    {
        /// <summary>
        /// Stores the therapy mode that the mode-gated getters below compare against. Nothing in
        /// this class assigns therapyMode afterwards, so the mode chosen here decides for the whole
        /// object which of those getters can return a stored value. The base constructor runs first
        /// and is expected to set up the sessionStatistics buckets that the setters index into.
        /// </summary>
        public SleepTrendSummary2(TherapyModes mode) : base()
        {
            // therapyMode is an inherited field, so other code that reads it sees this mode as
            // well.
            this.therapyMode = mode;
        }

        /// <summary>
        /// Computes or returns the machine calculated CPAP Setting.
        /// </summary>
        public float CPAPSetting
        {
            get
            {
                // Only CPAP and SmartStart expose the CPAP setting. For example, in BIPAP mode the
                // getter returns 0 even after the setter has stored 12 for this key.
                if (this.therapyMode == TherapyModes.CPAP ||
                   this.therapyMode == TherapyModes.SmartStart)
                {
                    MinMaxAvgPctStatistic cpapSetting = this.FindStatistic(MMAPTypes.CPAPSetting);
                    if (cpapSetting != null)
                    {
                        return cpapSetting.StatValue;
                    }
                }

                // 0 is the fallback both when the mode is not listed and when no CPAPSetting entry
                // exists, so a caller cannot tell those two cases apart from a real stored 0.
                return 0;
            }
            set
            {
                // The setter runs whatever the mode is, so a value written here is kept even when
                // the getter would hide it. Reusing the entry that FindStatistic returns keeps
                // repeated sets from appending a second CPAPSetting entry for as long as the
                // lookup finds the first one.
                MinMaxAvgPctStatistic cpapSetting = this.FindStatistic(MMAPTypes.CPAPSetting);
                if (cpapSetting != null)
                {
                    cpapSetting.StatValue = value;
                    return;
                }

                // The list is chosen by casting the StatisticType value to an int index, so
                // sessionStatistics must hold a list at the MinMaxAvgPct position before any
                // setter in this class runs. The new entry is built with the key and the value
                // passed in.
                sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.CPAPSetting, value));
            }
        }

        /// <summary>
        /// Computes or returns the machine calculated EPAP Setting.
        /// </summary>
        public float EPAPSetting
        {
            get
            {
                // EPAP and IPAP share the same two modes, BIPAPS and BIPAP. The CPAP-only modes
                // fall through to 0.
                if (this.therapyMode == TherapyModes.BIPAPS ||
                   this.therapyMode == TherapyModes.BIPAP)
                {
                    MinMaxAvgPctStatistic epapSetting = this.FindStatistic(MMAPTypes.EPAPSetting);
                    if (epapSetting != null)
                    {
                        return epapSetting.StatValue;
                    }
                }

                // In CPAP, SmartStart, AutoTitrate or any other unlisted mode the result is 0,
                // whether or not an EPAPSetting entry exists.
                return 0;
            }
            set
            {
                // As with every setter here, there is no range or mode check. Setting 8 in CPAP
                // mode stores 8, but EPAPSetting still reads 0 until the mode is BIPAP or BIPAPS.
                MinMaxAvgPctStatistic epapSetting = this.FindStatistic(MMAPTypes.EPAPSetting);
                if (epapSetting != null)
                {
                    epapSetting.StatValue = value;
                    return;
                }

                sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.EPAPSetting, value));
            }
        }

        /// <summary>
        /// Computes or returns the machine calculated IPAP Setting.
        /// </summary>
        public float IPAPSetting
        {
            get
            {
                // The gate is the same as for EPAPSetting, so in a BIPAP summary both pressures
                // are either read or fall back together, depending on whether each key is present.
                if (this.therapyMode == TherapyModes.BIPAPS ||
                   this.therapyMode == TherapyModes.BIPAP)
                {
                    MinMaxAvgPctStatistic ipapSetting = this.FindStatistic(MMAPTypes.IPAPSetting);
                    if (ipapSetting != null)
                    {
                        return ipapSetting.StatValue;
                    }
                }

                return 0;
            }
            set
            {
                // Updates in place when a stored entry exists, so the statistic keeps the position
                // in the list where it was first added.
                MinMaxAvgPctStatistic ipapSetting = this.FindStatistic(MMAPTypes.IPAPSetting);
                if (ipapSetting != null)
                {
                    ipapSetting.StatValue = value;
                    return;
                }

                sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.IPAPSetting, value));
            }
        }

        /// <summary>
        /// Computes or returns the machine calculated Max APAP Setting.
        /// </summary>
        public float MaxAPAPSetting
        {
            get
            {
                // Five modes expose the auto range: AutoTitrate, AVAPS, BIPAPAutoSV, BIPAPAutoSVS
                // and ASV. This is a wider set than the titrated-pressure properties further down
                // use.
                if (this.therapyMode == TherapyModes.AutoTitrate ||
                    this.therapyMode == TherapyModes.AVAPS ||
                    this.therapyMode == TherapyModes.BIPAPAutoSV ||
                    this.therapyMode == TherapyModes.BIPAPAutoSVS ||
                    this.therapyMode == TherapyModes.ASV)
                {
                    MinMaxAvgPctStatistic maxAPAP = this.FindStatistic(MMAPTypes.maxAPAPSetting);
                    if (maxAPAP != null)
                    {
                        return maxAPAP.StatValue;
                    }
                }

                // The maximum falls back to 0, so an absent maximum is never larger than a real
                // one when values are compared.
                return 0;
            }
            set
            {
                // Writes to the maxAPAPSetting key, which is separate from the maxAPAPpressure key
                // that MaxTitratedCPAP uses.
                MinMaxAvgPctStatistic maxAPAP = this.FindStatistic(MMAPTypes.maxAPAPSetting);
                if (maxAPAP != null)
                {
                    maxAPAP.StatValue = value;
                    return;
                }

                sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.maxAPAPSetting, value));
            }
        }

        /// <summary>
        /// Computes or returns the machine calculated Min APAP Setting.
        /// </summary>
        public float MinAPAPSetting
        {
            get
            {
                // Same five-mode gate as MaxAPAPSetting, so in those modes the pair can be read
                // together.
                if (this.therapyMode == TherapyModes.AutoTitrate ||
                    this.therapyMode == TherapyModes.AVAPS ||
                    this.therapyMode == TherapyModes.BIPAPAutoSV ||
                    this.therapyMode == TherapyModes.BIPAPAutoSVS ||
                    this.therapyMode == TherapyModes.ASV)
                {
                    MinMaxAvgPctStatistic minAPAP = this.FindStatistic(MMAPTypes.minAPAPSetting);
                    if (minAPAP != null)
                    {
                        return minAPAP.StatValue;
                    }
                }

                // The minimum falls back to float.MaxValue instead of 0, so an absent minimum is
                // never smaller than a real one. For example, Math.Min(4, MinAPAPSetting) with no
                // entry stays 4. Callers that display this value directly need to handle
                // float.MaxValue themselves.
                return float.MaxValue;
            }
            set
            {
                MinMaxAvgPctStatistic minAPAP = this.FindStatistic(MMAPTypes.minAPAPSetting);
                if (minAPAP != null)
                {
                    minAPAP.StatValue = value;
                    return;
                }

                // Appends under the minAPAPSetting key, which differs from the minAPAPpressure key
                // used by MinTitratedCPAP.
                sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.minAPAPSetting, value));
            }
        }

        /// <summary>
        /// Computes or returns the machine calculated Min CPAP Setting.
        /// </summary>
        public float MinTitratedCPAP
        {
            get
            {
                // Only three modes are listed here (AutoTitrate, AVAPS and ASV). A BIPAPAutoSV
                // summary can expose MinAPAPSetting but still gets float.MaxValue from this
                // property.
                if (this.therapyMode == TherapyModes.AutoTitrate ||
                    this.therapyMode == TherapyModes.AVAPS ||
                    this.therapyMode == TherapyModes.ASV)
                {
                    MinMaxAvgPctStatistic minAPAPpressure = this.FindStatistic(MMAPTypes.minAPAPpressure);
                    if (minAPAPpressure != null)
                    {
                        return minAPAPpressure.StatValue;
                    }
                }
                
                // Uses the same float.MaxValue fallback as the other minimums, whether the mode is
                // excluded or the entry is missing.
                return float.MaxValue;
            }
            set
            {
                // Reads and writes the minAPAPpressure key, which is kept apart from the
                // minAPAPSetting key.
                MinMaxAvgPctStatistic minAPAPpressure = this.FindStatistic(MMAPTypes.minAPAPpressure);
                if (minAPAPpressure != null)
                {
                    minAPAPpressure.StatValue = value;
                    return;
                }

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
                // Uses the same three-mode gate as MinTitratedCPAP, so the two titrated bounds are
                // always gated together.
                if (this.therapyMode == TherapyModes.AutoTitrate ||
                    this.therapyMode == TherapyModes.AVAPS ||
                    this.therapyMode == TherapyModes.ASV)
                {
                    MinMaxAvgPctStatistic maxAPAPpressure = this.FindStatistic(MMAPTypes.maxAPAPpressure);
                    if (maxAPAPpressure != null)
                    {
                        return maxAPAPpressure.StatValue;
                    }
                }

                // Falls back to 0 as the other maximums do. In an excluded mode, MinTitratedCPAP
                // reads float.MaxValue and MaxTitratedCPAP reads 0, so any code that expects min ≤
                // max has to check for that case itself.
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
        /// Computes or returns the machine calculated ninety Percentile Pressure.
        /// </summary>
        public float NinetyPctPressure
        {
            get
            {
                // This property, AveragePressure and the titrated CPAP bounds all use the same
                // AutoTitrate, AVAPS and ASV gate.
                if (this.therapyMode == TherapyModes.AutoTitrate ||
                     this.therapyMode == TherapyModes.AVAPS ||
                     this.therapyMode == TherapyModes.ASV)
                {
                    MinMaxAvgPctStatistic ninetyPct = this.FindStatistic(MMAPTypes.ninetyPctCPAPPressure);
                    if (ninetyPct != null)
                    {
                        return ninetyPct.StatValue;
                    }
                }

                return 0;
            }
            set
            {
                // The key name refers to CPAP pressure, but the setter stores the value in any
                // mode, including the bilevel ones.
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
        public float AveragePressure
        {
            get
            {
                // In a BIPAPAutoSV summary this returns 0 even when an avgCPAPPressure entry has
                // been stored.
                if (this.therapyMode == TherapyModes.AutoTitrate ||
                    this.therapyMode == TherapyModes.AVAPS ||
                    this.therapyMode == TherapyModes.ASV)
                {
                    MinMaxAvgPctStatistic avgPressure = this.FindStatistic(MMAPTypes.avgCPAPPressure);
                    if (avgPressure != null)
                    {
                        return avgPressure.StatValue;
                    }
                }

                // 0 covers both an excluded mode and a missing average.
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
        /// Computes or returns the machine calculated Max Titrated EPAP.
        /// </summary>
        public float MaxTitratedEPAP
        {
            get
            {
                // Only the two BIPAPAutoSV variants expose titrated EPAP and IPAP. Plain BIPAP and
                // BIPAPS summaries read 0 here.
                if (this.therapyMode == TherapyModes.BIPAPAutoSV ||
                    this.therapyMode == TherapyModes.BIPAPAutoSVS)
                {
                    MinMaxAvgPctStatistic maxTitratedEPAP = this.FindStatistic(MMAPTypes.maxTitratedEPAP);
                    if (maxTitratedEPAP != null)
                    {
                        return maxTitratedEPAP.StatValue;
                    }
                }

                return 0;
            }
            set
            {
                // Stores maxTitratedEPAP whatever the mode, so the value can be written before or
                // after the mode is known to allow it.
                MinMaxAvgPctStatistic maxTitratedEPAP = this.FindStatistic(MMAPTypes.maxTitratedEPAP);
                if (maxTitratedEPAP != null)
                {
                    maxTitratedEPAP.StatValue = value;
                    return;
                }

                sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.maxTitratedEPAP, value));
            }
        }

        /// <summary>
        /// Computes or returns the machine calculated Max Titrated IPAP.
        /// </summary>
        public float MaxTitratedIPAP
        {
            get
            {
                // Has the same two-mode gate as MaxTitratedEPAP.
                if (this.therapyMode == TherapyModes.BIPAPAutoSV ||
                    this.therapyMode == TherapyModes.BIPAPAutoSVS)
                {
                    MinMaxAvgPctStatistic maxTitratedIPAP = this.FindStatistic(MMAPTypes.maxTitratedIPAP);
                    if (maxTitratedIPAP != null)
                    {
                        return maxTitratedIPAP.StatValue;
                    }
                }

                return 0;
            }
            set
            {
                MinMaxAvgPctStatistic maxTitratedIPAP = this.FindStatistic(MMAPTypes.maxTitratedIPAP);
                if (maxTitratedIPAP != null)
                {
                    maxTitratedIPAP.StatValue = value;
                    return;
                }

                sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.maxTitratedIPAP, value));
            }
        }

        /// <summary>
        /// Computes or returns the machine calculated 90th Percentile EPAP.
        /// </summary>
        public float ninetyPctEPAP
        {
            get
            {
                // The property name begins with a lowercase letter, but it is public, and callers
                // must use this exact spelling.
                if (this.therapyMode == TherapyModes.BIPAPAutoSV ||
                    this.therapyMode == TherapyModes.BIPAPAutoSVS)
                {
                    MinMaxAvgPctStatistic ninetyPctEPAP = this.FindStatistic(MMAPTypes.ninetyPctEPAP);
                    if (ninetyPctEPAP != null)
                    {
                        return ninetyPctEPAP.StatValue;
                    }
                }

                return 0;
            }
            set
            {
                // The local variable has the same name as the property. Inside the accessor, the
                // name refers to the local.
                MinMaxAvgPctStatistic ninetyPctEPAP = this.FindStatistic(MMAPTypes.ninetyPctEPAP);
                if (ninetyPctEPAP != null)
                {
                    ninetyPctEPAP.StatValue = value;
                    return;
                }

                sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.ninetyPctEPAP, value));
            }
        }

        /// <summary>
        /// Computes or returns the machine calculated 90th Percentile IPAP.
        /// </summary>
        public float ninetyPctIPAP
        {
            get
            {
                // Has the same two-mode gate as ninetyPctEPAP, so the 90th percentile pair is
                // exposed together.
                if (this.therapyMode == TherapyModes.BIPAPAutoSV ||
                    this.therapyMode == TherapyModes.BIPAPAutoSVS)
                {
                    MinMaxAvgPctStatistic ninetyPctIPAP = this.FindStatistic(MMAPTypes.ninetyPctIPAP);
                    if (ninetyPctIPAP != null)
                    {
                        return ninetyPctIPAP.StatValue;
                    }
                }

                return 0;
            }
            set
            {
                MinMaxAvgPctStatistic ninetyPctIPAP = this.FindStatistic(MMAPTypes.ninetyPctIPAP);
                if (ninetyPctIPAP != null)
                {
                    ninetyPctIPAP.StatValue = value;
                    return;
                }

                sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.ninetyPctIPAP, value));
            }
        }

        /// <summary>
        /// Computes or returns the machine calculated Min EPAP.
        /// </summary>
        public float MinEPAPSetting
        {
            get
            {
                // Only this minimum, from the EPAP and IPAP setting pair, has a gate. It uses the
                // BIPAPAutoSV modes rather than the plain BIPAP ones that EPAPSetting uses.
                if (this.therapyMode == TherapyModes.BIPAPAutoSV ||
                    this.therapyMode == TherapyModes.BIPAPAutoSVS)
                {
                    MinMaxAvgPctStatistic minEPAPSetting = this.FindStatistic(MMAPTypes.minEPAPSetting);
                    if (minEPAPSetting != null)
                    {
                        return minEPAPSetting.StatValue;
                    }
                }

                // Returns float.MaxValue here, in line with the other minimums, when the mode is
                // excluded or no entry exists.
                return float.MaxValue;
            }
            set
            {
                MinMaxAvgPctStatistic minEPAPSetting = this.FindStatistic(MMAPTypes.minEPAPSetting);
                if (minEPAPSetting != null)
                {
                    minEPAPSetting.StatValue = value;
                    return;
                }

                sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.minEPAPSetting, value));
            }
        }

        /// <summary>
        /// Computes or returns the machine calculated Max IPAP.
        /// </summary>
        public float MaxIPAPSetting
        {
            get
            {
                // Uses the same BIPAPAutoSV and BIPAPAutoSVS gate as MinEPAPSetting. In those
                // modes the min EPAP and max IPAP range is readable, but EPAPSetting and
                // IPAPSetting read 0.
                if (this.therapyMode == TherapyModes.BIPAPAutoSV ||
                    this.therapyMode == TherapyModes.BIPAPAutoSVS)
                {
                    MinMaxAvgPctStatistic maxIPAP = this.FindStatistic(MMAPTypes.maxIPAPSetting);
                    if (maxIPAP != null)
                    {
                        return maxIPAP.StatValue;
                    }
                }

                // A missing maximum gives 0.
                return 0;
            }
            set
            {
                MinMaxAvgPctStatistic maxIPAP = this.FindStatistic(MMAPTypes.maxIPAPSetting);
                if (maxIPAP != null)
                {
                    maxIPAP.StatValue = value;
                    return;
                }

                sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.maxIPAPSetting, value));
            }
        }

        /// <summary>
        /// Computes or returns the machine calculated Flex Setting.
        /// </summary>
        public float FlexSetting
        {
            get
            {
                // Flex is exposed for SmartStart, BIPAP, AVAPS, BIPAPAutoSVS and ASV. CPAP,
                // AutoTitrate, BIPAPS and BIPAPAutoSV are not in the list and read 0.
                if (this.therapyMode == TherapyModes.SmartStart ||
                    this.therapyMode == TherapyModes.BIPAP ||
                    this.therapyMode == TherapyModes.AVAPS ||
                    this.therapyMode == TherapyModes.BIPAPAutoSVS ||
                    this.therapyMode == TherapyModes.ASV)
                {
                    MinMaxAvgPctStatistic flex = this.FindStatistic(MMAPTypes.flexSetting);
                    if (flex != null)
                    {
                        return flex.StatValue;
                    }
                }

                // The flex value is a float even though it reads as a setting level. A missing or
                // gated value reads as 0, which the type cannot tell apart from a stored 0.
                return 0;
            }
            set
            {
                MinMaxAvgPctStatistic flex = this.FindStatistic(MMAPTypes.flexSetting);
                if (flex != null)
                {
                    flex.StatValue = value;
                    return;
                }

                sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.flexSetting, value));
            }
        }

        /// <summary>
        /// Computes or returns the machine calculated Nasal RERA Index.
        /// </summary>
        public float NRAHIndex
        {
            get
            {
                // From here on the getters have no mode gate. An index is returned whenever the
                // key is present, whatever the therapy mode.
                MinMaxAvgPctStatistic nasalRERA = this.FindStatistic(MMAPTypes.NRAHIndex);
                if (nasalRERA != null)
                {
                    return nasalRERA.StatValue;
                }

                // A session with no NRAHIndex entry reads as an index of 0.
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
                // Like the other ungated properties, this property reads and writes the same key
                // with no filtering.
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
                // Reads the FlowLimitationIndex entry, whatever the therapy mode.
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
                // Has no mode gate, so a value stored for any mode is returned as it is.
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
                // ApneaIndex (a MinMaxAvgPct float) and SecondsApnea (a TimeAt duration) are
                // separate statistics with different keys and different buckets.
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
                // The three leak properties (ninetieth percentile, average and maximum) each use
                // their own key, and all of them fall back to 0 separately.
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
                // Reads the avgTotalLeak entry. The local name totalLeak is shared with the other
                // leak accessors but refers to a different key in each one.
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
                // Reads maxTotalLeak, with no mode gate and a fallback of 0.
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
        /// Computes or returns the machine calculated Min Variable Breathing.
        /// </summary>
        public TimeSpan MinutesVarBreathing
        {
            get
            {
                // The FindStatistic overload that takes a TimeAtTypes key is called here, so the
                // result is a TimeAtStatistic and its StatValue is a TimeSpan, not a float.
                TimeAtStatistic varBreath = this.FindStatistic(TimeAtTypes.TimeAtVariableBreathing);
                if (varBreath != null)
                {
                    return varBreath.StatValue;
                }

                // With no entry the duration is TimeSpan.Zero, the duration counterpart of the 0
                // fallback used by the float properties.
                return TimeSpan.Zero;
            }
            set
            {
                TimeAtStatistic varBreath = this.FindStatistic(TimeAtTypes.TimeAtVariableBreathing);
                if (varBreath != null)
                {
                    varBreath.StatValue = value;
                    return;
                }

                // Duration statistics go into the TimeAt bucket, not MinMaxAvgPct. For example,
                // setting TimeSpan.FromMinutes(3) on a new summary appends one TimeAtStatistic
                // carrying that span.
                sessionStatistics[(int)StatisticType.TimeAt].Add(new TimeAtStatistic(TimeAtTypes.TimeAtVariableBreathing, value));
            }
        }

        /// <summary>
        /// Computes or returns the machine calculated Min Large Leak.
        /// </summary>
        public TimeSpan MinutesLargeLeak
        {
            get
            {
                // The property name says minutes, but the value is a full TimeSpan. Callers choose
                // the unit when they read it, for example with TotalMinutes.
                TimeAtStatistic largeLeak = this.FindStatistic(TimeAtTypes.TimeAtLargeLeak);
                if (largeLeak != null)
                {
                    return largeLeak.StatValue;
                }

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
                // Likewise, the name says seconds, but the getter returns the stored TimeSpan
                // unchanged, and the unit is up to the caller.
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
        /// Computes or returns the machine calculated Humidifier Setting.
        /// </summary>
        public UInt32 HumidifierSetting
        {
            get
            {
                // The CounterTypes overload returns a CounterStatistic, so the value is a UInt32
                // and cannot be negative.
                CounterStatistic humidifierSetting = this.FindStatistic(CounterTypes.LastHumidifierSetting);
                if (humidifierSetting != null)
                {
                    return humidifierSetting.StatValue;
                }

                // A missing humidifier entry reads as 0.
                return 0;
            }
            set
            {
                CounterStatistic humidifierSetting = this.FindStatistic(CounterTypes.LastHumidifierSetting);
                if (humidifierSetting != null)
                {
                    humidifierSetting.StatValue = value;
                    return;
                }

                // Counters are stored in the Counter bucket, the third bucket used by this class
                // after MinMaxAvgPct and TimeAt.
                sessionStatistics[(int)StatisticType.Counter].Add(new CounterStatistic(CounterTypes.LastHumidifierSetting, value));
            }
        }

        /// <summary>
        /// Computes or returns the machine calculated Ramp Activation.
        /// </summary>
        public UInt32 RampActivation
        {
            get
            {
                // Returns the stored RampActivation count as it is. Nothing in this class
                // increments it.
                CounterStatistic rampActivation = this.FindStatistic(CounterTypes.RampActivation);
                if (rampActivation != null)
                {
                    return rampActivation.StatValue;
                }

                return 0;
            }
            set
            {
                CounterStatistic rampActivation = this.FindStatistic(CounterTypes.RampActivation);
                if (rampActivation != null)
                {
                    rampActivation.StatValue = value;
                    return;
                }

                // A first set appends the entry. Later sets overwrite it rather than adding to it,
                // so keeping a running count is up to the caller.
                sessionStatistics[(int)StatisticType.Counter].Add(new CounterStatistic(CounterTypes.RampActivation, value));
            }
        }

        /// <summary>
        /// Generate an XML representation of this container when the Log method is called.
        /// </summary>
        /// <param name="document">Reference to the parent xml document.</param>
        /// <returns>XMLNode object of the current container.</returns>
        public override XmlNode ToXml(XmlDocument document)
        {
            // Adds nothing to the XML. The output is whatever the base class builds from the
            // shared statistic lists, so every value set through these properties appears there
            // only if the base serializer emits it.
            return base.ToXml(document);
        }

        /// <summary>
        /// Returns the tag that identifies this container as a Sleep Trend 2 summary, so code that
        /// handles TherapyDeviceSummary objects can tell the subtypes apart without type checks.
        /// </summary>
        public override SessionSummaryTypes SessionSummaryType()
        {
            return SessionSummaryTypes.SleepTrend2;
        }
    }
}
