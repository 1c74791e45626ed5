/*
 * Gives typed get/set access to individual statistics of a sleep trend session, stored in the
 * sessionStatistics lists inherited from TherapyDeviceSummary. Every property reads through a
 * FindStatistic overload keyed by an MMAPTypes or TimeAtTypes value and returns a default when no
 * entry exists. Pressure getters also check the therapyMode set by the constructor and return the
 * default in modes they do not cover, while the event, leak and time getters ignore the mode.
 * Setters never check the mode: they update the existing entry or append a new one to the list for
 * its statistic type.
 */
using System;
using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO;
using System.Xml;
using Encore.Logger;
using MinMaxAvgPercent = Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.MinMaxAvgPctStatistic;
using TotalTime = Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.TimeAtStatistic;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.SessionSummary
{
    [Serializable]
    public class SleepTrendSummary : TherapyDeviceSummary, IXmlDebug
    {
        /// <summary>
        /// The mode is fixed here and read by every pressure getter below; nothing in this class
        /// changes it later, so a summary built with the wrong mode hides its pressure values.
        /// </summary>
        public SleepTrendSummary(TherapyModes mode) : base()
        {
            this.therapyMode = mode;
        }

        #region convenience methods

        // CPAP mode
        public float LastCPAPpressure
        {
            get
            {
                // Only CPAP and VariableCPAP expose this value; in any other mode the getter
                // returns 0 without searching, even if a CPAPSetting entry is stored.
                if (this.therapyMode == TherapyModes.CPAP || this.therapyMode == TherapyModes.VariableCPAP)
                {
                    // The MMAPTypes overload of FindStatistic yields the matching MinMaxAvgPct
                    // entry, or null when none has been stored.
                    MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.CPAPSetting);

                    if (entry != null)
                    {
                        return entry.StatValue;
                    }
                }

                // 0 covers both the wrong-mode case and the missing-entry case, so a caller cannot
                // tell either one from a stored 0.
                return 0f;
            }

            // The setter skips the mode check. For example, in Bilevel mode, setting
            // LastCPAPpressure to 10 stores a CPAPSetting entry of 10, yet the getter still
            // returns 0.
            set
            {
                MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.CPAPSetting);

                // Updating the found entry in place keeps the setter from adding a second entry of
                // the same type, so repeated sets leave one entry holding the last value.
                if (entry != null)
                {
                    entry.StatValue = value;
                }
                else
                {
                    // This line runs only when no entry exists; the slot at the MinMaxAvgPct index
                    // of sessionStatistics must already hold a list, or this line throws.
                    sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.CPAPSetting, value));
                }
            }
        }

        public float LastEPAPpressure
        {
            get
            {
                // EPAP is read only in Bilevel and AVAPS; the CPAP-style modes get 0 here.
                if (this.therapyMode == TherapyModes.Bilevel || this.therapyMode == TherapyModes.AVAPS)
                {
                    // The lookup happens only after the mode passes, so in other modes no search
                    // is made.
                    MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.EPAPSetting);

                    if (entry != null)
                    {
                        return entry.StatValue;
                    }
                }

                return 0f;
            }

            set
            {
                // Follows the same find-then-update-or-append pattern as LastCPAPpressure, keyed
                // by EPAPSetting.
                MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.EPAPSetting);

                if (entry != null)
                {
                    entry.StatValue = value;
                }
                else
                {
                    sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.EPAPSetting, value));
                }
            }
        }

        public float LastIPAPpressure
        {
            get
            {
                // IPAP shares the EPAP gate, so in Bilevel or AVAPS both halves of the pressure
                // pair are readable, and in every other mode both read 0.
                if (this.therapyMode == TherapyModes.Bilevel || this.therapyMode == TherapyModes.AVAPS)
                {
                    MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.IPAPSetting);

                    if (entry != null)
                    {
                        return entry.StatValue;
                    }
                }

                return 0f;
            }

            set
            {
                // Writes IPAPSetting whether or not the mode is Bilevel or AVAPS; the value
                // becomes readable only if the mode matches.
                MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.IPAPSetting);

                if (entry != null)
                {
                    entry.StatValue = value;
                }
                else
                {
                    sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.IPAPSetting, value));
                }
            }
        }

        // auto mode
        public float OverallMaxAPAPsetting
        {
            get
            {
                // The APAP limits are readable in four modes: APAP, VariableAPAP, Auto and
                // AVAPS_AE.
                if (this.therapyMode == TherapyModes.APAP || this.therapyMode == TherapyModes.VariableAPAP || 
                    this.therapyMode == TherapyModes.Auto || this.therapyMode == TherapyModes.AVAPS_AE)
                {
                    MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.maxAPAPSetting);

                    if (entry != null)
                    {
                        return entry.StatValue;
                    }
                }

                // A missing maximum reads 0, so folding it with Math.Max and a non-negative
                // reading keeps the reading; for example, Math.Max(0f, 12.5f) gives 12.5.
                return 0f;
            }

            set
            {
                // Overwrites or appends maxAPAPSetting; the getter's four-mode gate does not apply
                // here.
                MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.maxAPAPSetting);

                if (entry != null)
                {
                    entry.StatValue = value;
                }
                else
                {
                    sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.maxAPAPSetting, value));
                }
            }
        }

        public float OverallMinAPAPsetting
        {
            get
            {
                if (this.therapyMode == TherapyModes.APAP || this.therapyMode == TherapyModes.VariableAPAP ||
                    this.therapyMode == TherapyModes.Auto || this.therapyMode == TherapyModes.AVAPS_AE)
                {
                    MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.minAPAPSetting);

                    if (entry != null)
                    {
                        return entry.StatValue;
                    }
                }

                // The minimum getters default to float.MaxValue instead of 0, so folding the
                // result with Math.Min keeps any real reading: Math.Min(float.MaxValue, 4.5f) is
                // 4.5. A caller that displays this value must check for float.MaxValue itself.
                return float.MaxValue;
            }

            set
            {
                // Stores minAPAPSetting regardless of mode, like every setter here.
                MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.minAPAPSetting);

                if (entry != null)
                {
                    entry.StatValue = value;
                }
                else
                {
                    sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.minAPAPSetting, value));
                }
            }
        }

        public float MinTitratedCPAP
        {
            get
            {
                // This gate is narrower than the one on the APAP settings above: Auto and AVAPS_AE
                // are excluded, so in those modes this returns float.MaxValue even when a
                // minAPAPpressure entry exists.
                if (this.therapyMode == TherapyModes.APAP || this.therapyMode == TherapyModes.VariableAPAP)
                {
                    MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.minAPAPpressure);

                    if (entry != null)
                    {
                        return entry.StatValue;
                    }
                }

                // The default mirrors OverallMinAPAPsetting, since this is also a minimum.
                return float.MaxValue;
            }

            set
            {
                // For example, in Auto mode, setting MinTitratedCPAP to 5 stores a minAPAPpressure
                // entry of 5, while the getter keeps returning float.MaxValue.
                MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.minAPAPpressure);

                if (entry != null)
                {
                    entry.StatValue = value;
                }
                else
                {
                    sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.minAPAPpressure, value));
                }
            }
        }

        public float MaxTitratedCPAP
        {
            get
            {
                // Uses the same APAP/VariableAPAP gate as MinTitratedCPAP, so the pair is readable
                // in the same modes, with 0 as the missing-maximum default.
                if (this.therapyMode == TherapyModes.APAP || this.therapyMode == TherapyModes.VariableAPAP)
                {
                    MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.maxAPAPpressure);

                    if (entry != null)
                    {
                        return entry.StatValue;
                    }
                }

                return 0f;
            }

            set
            {
                // Writes the maxAPAPpressure entry, the counterpart of the minAPAPpressure entry
                // that MinTitratedCPAP writes.
                MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.maxAPAPpressure);

                if (entry != null)
                {
                    entry.StatValue = value;
                }
                else
                {
                    sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.maxAPAPpressure, value));
                }
            }
        }

        public float NinetyPctPressure
        {
            get
            {
                // Reads the stored ninetyPctCPAPPressure entry; no percentile is computed here,
                // and the value is only what was stored.
                if(this.therapyMode == TherapyModes.APAP || this.therapyMode == TherapyModes.VariableAPAP)
                {
                    MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.ninetyPctCPAPPressure);

                    if (entry != null)
                    {
                        return entry.StatValue;
                    }
                }

                return 0f;
            }

            set
            {
                // Stores the given value as is; no range is applied, so whatever float is passed
                // is what the getter returns in the APAP modes.
                MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.ninetyPctCPAPPressure);

                if (entry != null)
                {
                    entry.StatValue = value;
                }
                else
                {
                    sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.ninetyPctCPAPPressure, value));
                }
            }
        }

        public float AveragePressure
        {
            get
            {
                // Returns the stored avgCPAPPressure entry as is; nothing is averaged in this
                // class.
                if(this.therapyMode == TherapyModes.APAP || this.therapyMode == TherapyModes.VariableAPAP)
                {
                    MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.avgCPAPPressure);

                    if (entry != null)
                    {
                        return entry.StatValue;
                    }
                }

                return 0f;
            }

            set
            {
                // Setting 0 still creates an entry, but the getter then gives the same 0 as when
                // none exists.
                MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.avgCPAPPressure);

                if (entry != null)
                {
                    entry.StatValue = value;
                }
                else
                {
                    sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.avgCPAPPressure, value));
                }
            }
        }

        // auto | AVAPS-AE modes
        public float MaxTitratedEPAP
        {
            get
            {
                // The titrated EPAP and IPAP values use the Auto and AVAPS_AE gate, which shares
                // no mode with the APAP-only titrated CPAP values.
                if (this.therapyMode == TherapyModes.Auto || this.therapyMode == TherapyModes.AVAPS_AE)
                {
                    MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.maxTitratedEPAP);

                    if (entry != null)
                    {
                        return entry.StatValue;
                    }
                }

                // Returns 0 for a missing maximum and for every mode outside Auto and AVAPS_AE.
                return 0f;
            }

            set
            {
                // Stores maxTitratedEPAP in any mode; it reads back only under Auto or AVAPS_AE.
                MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.maxTitratedEPAP);

                if (entry != null)
                {
                    entry.StatValue = value;
                }
                else
                {
                    sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.maxTitratedEPAP, value));
                }
            }
        }

        public float MaxTitratedIPAP
        {
            get
            {
                // Uses the same gate as MaxTitratedEPAP, so the two maxima are readable in exactly
                // the same modes.
                if (this.therapyMode == TherapyModes.Auto || this.therapyMode == TherapyModes.AVAPS_AE)
                {
                    MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.maxTitratedIPAP);

                    if (entry != null)
                    {
                        return entry.StatValue;
                    }
                }

                return 0f;
            }

            set
            {
                MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.maxTitratedIPAP);

                if (entry != null)
                {
                    entry.StatValue = value;
                }
                else
                {
                    sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.maxTitratedIPAP, value));
                }
            }
        }

        public float ninetyPctEPAP
        {
            get
            {
                // Reads the ninetyPctEPAP entry under the Auto/AVAPS_AE gate.
                if (this.therapyMode == TherapyModes.Auto || this.therapyMode == TherapyModes.AVAPS_AE)
                {
                    MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.ninetyPctEPAP);

                    if (entry != null)
                    {
                        return entry.StatValue;
                    }
                }

                return 0f;
            }

            set
            {
                // Like every setter here, this looks up first, so a second call overwrites instead
                // of adding a duplicate ninetyPctEPAP entry.
                MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.ninetyPctEPAP);

                if (entry != null)
                {
                    entry.StatValue = value;
                }
                else
                {
                    sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.ninetyPctEPAP, value));
                }
            }
        }

        public float ninetyPctIPAP
        {
            get
            {
                // Reads the ninetyPctIPAP entry under the same gate as ninetyPctEPAP.
                if (this.therapyMode == TherapyModes.Auto || this.therapyMode == TherapyModes.AVAPS_AE)
                {
                    MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.ninetyPctIPAP);

                    if (entry != null)
                    {
                        return entry.StatValue;
                    }
                }

                return 0f;
            }

            set
            {
                MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.ninetyPctIPAP);

                if (entry != null)
                {
                    entry.StatValue = value;
                }
                else
                {
                    sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.ninetyPctIPAP, value));
                }
            }
        }

        public float MinEPAPSetting
        {
            get
            {
                // This is a minimum like OverallMinAPAPsetting, but it is gated only on Auto and
                // AVAPS_AE.
                if (this.therapyMode == TherapyModes.Auto || this.therapyMode == TherapyModes.AVAPS_AE)
                {
                    MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.minEPAPSetting);

                    if (entry != null)
                    {
                        return entry.StatValue;
                    }
                }

                // Defaults to float.MaxValue, so Math.Min with a real EPAP minimum keeps that
                // minimum.
                return float.MaxValue;
            }

            set
            {
                // Setting float.MaxValue creates an entry whose value matches the missing default,
                // so a reader cannot tell it apart from no entry.
                MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.minEPAPSetting);

                if (entry != null)
                {
                    entry.StatValue = value;
                }
                else
                {
                    sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.minEPAPSetting, value));
                }
            }
        }

        public float MaxIPAPSetting
        {
            get
            {
                // Paired with MinEPAPSetting under the same gate; its missing default is 0 rather
                // than float.MaxValue because it is a maximum.
                if (this.therapyMode == TherapyModes.Auto || this.therapyMode == TherapyModes.AVAPS_AE)
                {
                    MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.maxIPAPSetting);

                    if (entry != null)
                    {
                        return entry.StatValue;
                    }
                }

                return 0f;
            }

            set
            {
                MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.maxIPAPSetting);

                if (entry != null)
                {
                    entry.StatValue = value;
                }
                else
                {
                    sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.maxIPAPSetting, value));
                }
            }
        }

        // event stats
        public float NRAHIndex
        {
            // Event statistics have no mode gate: the stored NRAHIndex is returned in any therapy
            // mode.
            get
            {
                MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.NRAHIndex);

                if (entry != null)
                {
                    return entry.StatValue;
                }

                // Here 0 means either that no NRAHIndex entry exists or that a 0 was stored.
                return 0f;
            }

            set
            {
                MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.NRAHIndex);

                if (entry != null)
                {
                    entry.StatValue = value;
                }
                else
                {
                    // The first set creates the entry; later sets overwrite its StatValue.
                    sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.NRAHIndex, value));
                }
            }
        }

        public float SevereSnoringIndex
        {
            get
            {
                // The property is named SevereSnoringIndex, but it reads and writes the
                // SevereSnoreIndex entry.
                MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.SevereSnoreIndex);

                if (entry != null)
                {
                    return entry.StatValue;
                }

                return 0f;
            }

            set
            {
                // Writes the same SevereSnoreIndex entry that the getter reads, so both sides use
                // that key.
                MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.SevereSnoreIndex);

                if (entry != null)
                {
                    entry.StatValue = value;
                }
                else
                {
                    sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.SevereSnoreIndex, value));
                }
            }
        }

        public float FlowLimitationIndex
        {
            get
            {
                // Like the other index getters, this one is ungated and returns the
                // FlowLimitationIndex entry or 0.
                MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.FlowLimitationIndex);

                if (entry != null)
                {
                    return entry.StatValue;
                }

                return 0f;
            }

            set
            {
                MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.FlowLimitationIndex);

                if (entry != null)
                {
                    entry.StatValue = value;
                }
                else
                {
                    sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.FlowLimitationIndex, value));
                }
            }
        }

        public float HypopneaIndex
        {
            get
            {
                // HypopneaIndex and ApneaIndex below are kept as separate entries; nothing here
                // combines them into NRAHIndex.
                MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.HypopneaIndex);

                if (entry != null)
                {
                    return entry.StatValue;
                }

                return 0f;
            }

            set
            {
                MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.HypopneaIndex);

                if (entry != null)
                {
                    entry.StatValue = value;
                }
                else
                {
                    sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.HypopneaIndex, value));
                }
            }
        }

        public float ApneaIndex
        {
            get
            {
                // Reads the ApneaIndex entry in any mode, defaulting to 0.
                MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.ApneaIndex);

                if (entry != null)
                {
                    return entry.StatValue;
                }

                return 0f;
            }

            set
            {
                MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.ApneaIndex);

                if (entry != null)
                {
                    entry.StatValue = value;
                }
                else
                {
                    sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.ApneaIndex, value));
                }
            }
        }

        public float NinetyPctLeak
        {
            get
            {
                // Leak values are ungated; this one reads the ninetyPctTotalLeak entry.
                MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.ninetyPctTotalLeak);

                if (entry != null)
                {
                    return entry.StatValue;
                }

                return 0f;
            }

            set
            {
                MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.ninetyPctTotalLeak);

                if (entry != null)
                {
                    entry.StatValue = value;
                }
                else
                {
                    sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.ninetyPctTotalLeak, value));
                }
            }
        }

        public float AvgLeak
        {
            get
            {
                // Reads avgTotalLeak; as with the pressure averages, the value is stored, not
                // computed.
                MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.avgTotalLeak);

                if (entry != null)
                {
                    return entry.StatValue;
                }

                return 0f;
            }

            set
            {
                // Writes avgTotalLeak regardless of mode, matching the ungated getter, so a set
                // value reads back in any mode.
                MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.avgTotalLeak);

                if (entry != null)
                {
                    entry.StatValue = value;
                }
                else
                {
                    sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.avgTotalLeak, value));
                }
            }
        }

        public float MaxLeak
        {
            get
            {
                // Reads maxTotalLeak; unlike the pressure maxima, it is returned in every therapy
                // mode.
                MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.maxTotalLeak);

                if (entry != null)
                {
                    return entry.StatValue;
                }

                return 0f;
            }

            set
            {
                MinMaxAvgPctStatistic entry = FindStatistic(MMAPTypes.maxTotalLeak);

                if (entry != null)
                {
                    entry.StatValue = value;
                }
                else
                {
                    sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.maxTotalLeak, value));
                }
            }
        }

        // time at stats
        public TimeSpan MinutesVarBreathing
        {
            // The TimeAtTypes overload of FindStatistic yields a TimeAtStatistic, or null when
            // none has been stored.
            get
            {
                TimeAtStatistic entry = FindStatistic(TimeAtTypes.TimeAtVariableBreathing);

                if (entry != null)
                {
                    // A TimeSpan is returned, so the minutes in the property name are not applied
                    // and the caller picks the unit; for example, a stored 90 seconds gives
                    // TotalMinutes 1.5.
                    return entry.StatValue;
                }

                // TimeSpan.Zero is the missing-entry default for all three time properties.
                return TimeSpan.Zero;
            }

            set
            {
                TimeAtStatistic entry = FindStatistic(TimeAtTypes.TimeAtVariableBreathing);

                if (entry != null)
                {
                    entry.StatValue = value;
                }
                else
                {
                    // Time entries go into the TimeAt slot of sessionStatistics, not the
                    // MinMaxAvgPct slot used by the float properties.
                    sessionStatistics[(int)StatisticType.TimeAt].Add(new TimeAtStatistic(TimeAtTypes.TimeAtVariableBreathing, value));
                }
            }
        }

        public TimeSpan MinutesLargeLeak
        {
            get
            {
                // Ungated like the event statistics; reads the TimeAtLargeLeak entry.
                TimeAtStatistic entry = FindStatistic(TimeAtTypes.TimeAtLargeLeak);

                if (entry != null)
                {
                    return entry.StatValue;
                }

                return TimeSpan.Zero;
            }

            set
            {
                TimeAtStatistic entry = FindStatistic(TimeAtTypes.TimeAtLargeLeak);

                // Overwrites the TimeAtLargeLeak span; nothing is added to the earlier span.
                if (entry != null)
                {
                    entry.StatValue = value;
                }
                else
                {
                    sessionStatistics[(int)StatisticType.TimeAt].Add(new TimeAtStatistic(TimeAtTypes.TimeAtLargeLeak, value));
                }
            }
        }

        public TimeSpan SecondsApnea
        {
            get
            {
                // Despite the seconds in the name, the whole TimeSpan is returned; for example, a
                // stored span of 2 minutes gives TotalSeconds 120.
                TimeAtStatistic entry = FindStatistic(TimeAtTypes.TimeAtApnea);

                if (entry != null)
                {
                    return entry.StatValue;
                }

                return TimeSpan.Zero;
            }

            set
            {
                TimeAtStatistic entry = FindStatistic(TimeAtTypes.TimeAtApnea);

                if (entry != null)
                {
                    entry.StatValue = value;
                }
                else
                {
                    // Appends a TimeAtApnea entry only when FindStatistic found none, so repeated
                    // sets keep one entry.
                    sessionStatistics[(int)StatisticType.TimeAt].Add(new TimeAtStatistic(TimeAtTypes.TimeAtApnea, value));
                }
            }
        }

        /// <summary>
        /// Adds no XML of its own; the output is whatever the base ToXml builds.
        /// </summary>
        public override XmlNode ToXml(XmlDocument document)
        {
            return base.ToXml(document);
        }

        #endregion convenience methods

        /// <summary>
        /// Reports SleepTrend for every therapy mode; the mode given to the constructor does not
        /// change the summary type.
        /// </summary>
        public override SessionSummaryTypes SessionSummaryType()
        {
            return SessionSummaryTypes.SleepTrend;
        }
    }
}
