/*
 * Holds the averages and alarm counters of one Synchrony trend session as typed statistic objects
 * in the inherited sessionStatistics lists, with one list per StatisticType. Every property reads
 * through FindStatistic and returns the stored StatValue, or a zero default when no entry of that
 * kind exists. Every setter either updates the found entry in place or appends a new one to the
 * matching list. The three pressure averages also check the therapy mode passed to the
 * constructor, so the result of a read depends on that mode as well as on what was stored. XML
 * encoding is left entirely to the base class.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.SessionSummary
{
    using System;
    using System.Xml;
    using Zentevik.Obtedex.TherapyDataContainers.DataParsing.Common;
    using Zentevik.Obtedex.TherapyDataContainers.Exception;

    /// <summary>
    /// Summary data for Synchrony Trend session.
    /// </summary>
    [Serializable]
    public class SynchronyTrendSummary : TherapyDeviceSummary
    {
        /// <summary>
        /// Construct a Synchrony Trend session summary.
        /// </summary>
        /// <param name="mode">
        /// The Therapy mode associated with this Summary.
        /// </param>
        public SynchronyTrendSummary(TherapyModes mode)
        {
            // The mode goes into the inherited therapyMode field. It decides which pressure
            // getters succeed: in a single-pressure mode AvgCPAP can be read while AvgIPAP and
            // AvgEPAP throw, and in any other mode it is the other way round.
            this.therapyMode = mode;
        }

        /// <summary>
        /// Gets or sets the Average Inhaled (Inspiratory) Positive Airway Pressure.
        /// </summary>
        public float AvgIPAP
        {
            get
            {
                // The mode test runs before the lookup. In a single-pressure mode this getter
                // therefore throws even when an avgIPAP entry is stored. For example, a summary
                // built with a single-pressure mode and then given AvgIPAP = 12 still throws here
                // when read.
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
                    // Because this throws instead of returning 0, a caller never gets a zero
                    // average for a pressure the mode does not use. Readers must either check the
                    // mode first or handle InvalidSmartcardFormatException.
                    throw new InvalidSmartcardFormatException("CDB - Mode & Settings do not match");
                }

                // This is reached only in a dual-pressure mode with no avgIPAP entry stored, so 0f
                // here means "absent" rather than "measured as zero".
                return 0f;
            }

            set
            {
                // The setter has no mode test, so the write succeeds in every mode. A value set
                // while the mode is single-pressure stays in the list but cannot be read back
                // through this getter.
                MinMaxAvgPctStatistic stat = this.FindStatistic(MMAPTypes.avgIPAP);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    // Appending only after FindStatistic returns null keeps one avgIPAP entry per
                    // summary. Setting 11 and then 13 adds the entry once and then overwrites its
                    // StatValue with 13, provided FindStatistic searches this same list. The list
                    // at index (int)StatisticType.MinMaxAvgPct is indexed without a check, so it
                    // must already exist in sessionStatistics.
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
                // This uses the same gate as AvgIPAP: the EPAP average is readable only when the
                // mode is not single-pressure, and the test runs before any lookup.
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

                // 0f is the result for a dual-pressure summary that holds no avgEPAP entry.
                return 0f;
            }

            set
            {
                // Like the IPAP setter, this ignores the mode and always stores the value.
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
                // The condition is the reverse of the one in AvgIPAP and AvgEPAP. For any given
                // mode, either AvgCPAP or the IPAP and EPAP pair can be read without an exception,
                // never both.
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
                    // A dual-pressure summary reading its CPAP average ends up here, whether or
                    // not an avgCPAPPressure entry was stored.
                    throw new InvalidSmartcardFormatException("CDB - Mode & Settings do not match");
                }

                // 0f here means a single-pressure summary with no avgCPAPPressure entry.
                return 0f;
            }

            set
            {
                // No mode test is made on write, matching the other pressure setters.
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
        /// Gets or sets the Average Breaths per Minute.
        /// </summary>
        public float AvgBreathRate
        {
            get
            {
                // Breath rate has no mode gate, so this getter never throws for mode reasons. An
                // absent entry reads as 0f, which cannot be told apart from a stored 0.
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
                    // All MinMaxAvgPct entries share one list and are distinguished only by their
                    // MMAPTypes key, which is why each setter searches by key before adding.
                    this.sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.avgBreathRate, value));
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
                // Minute ventilation is read regardless of mode; 0f is returned when no
                // avgMinuteVent entry exists.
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
        /// Gets or sets the number of times a patient disconnect has occurred.
        /// </summary>
        public uint PatientDisconnectCount
        {
            get
            {
                // Counters use the CounterTypes overload of FindStatistic and are stored in the
                // StatisticType.Counter list, separate from the float averages. They are exposed
                // as uint, so they cannot be negative.
                CounterStatistic stat = this.FindStatistic(CounterTypes.PatientDisconnectCounter);
                if (stat != null)
                {
                    return stat.StatValue;
                }

                // An absent counter reads as 0, the same as a session that recorded no
                // disconnects.
                return 0;
            }    
            
            set
            {
                CounterStatistic stat = this.FindStatistic(CounterTypes.PatientDisconnectCounter);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    // The value is stored as given, not added to the existing count. Setting 3 and
                    // then 5 leaves 5, not 8, so callers must pass totals rather than increments.
                    this.sessionStatistics[(int)StatisticType.Counter].Add(new CounterStatistic(CounterTypes.PatientDisconnectCounter, value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of times a high pressure out alarm has occurred.
        /// </summary>
        public uint HighPressureOutCount
        {
            get
            {
                // The high-pressure counter follows the same find-or-zero read as the other
                // counters.
                CounterStatistic stat = this.FindStatistic(CounterTypes.HighPressureOut);
                if (stat != null)
                {
                    return stat.StatValue;
                }

                return 0;
            }    
            
            set
            {
                CounterStatistic stat = this.FindStatistic(CounterTypes.HighPressureOut);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    // New counters go into the Counter list under their own CounterTypes key, so
                    // each alarm kind keeps a separate entry.
                    this.sessionStatistics[(int)StatisticType.Counter].Add(new CounterStatistic(CounterTypes.HighPressureOut, value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of times a low pressure out alarm has occurred.
        /// </summary>
        public uint LowPressureOutCount
        {
            get
            {
                // This returns the stored low-pressure count, or 0 when none was set.
                CounterStatistic stat = this.FindStatistic(CounterTypes.LowPressureOut);
                if (stat != null)
                {
                    return stat.StatValue;
                }

                return 0;
            }    
            
            set
            {
                CounterStatistic stat = this.FindStatistic(CounterTypes.LowPressureOut);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    this.sessionStatistics[(int)StatisticType.Counter].Add(new CounterStatistic(CounterTypes.LowPressureOut, value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of times a low minute vent alarm has occurred.
        /// </summary>
        public uint LowMinuteVentCount
        {
            get
            {
                // This returns the stored low minute ventilation count, or 0 when none was set.
                CounterStatistic stat = this.FindStatistic(CounterTypes.LowMinuteVent);
                if (stat != null)
                {
                    return stat.StatValue;
                }

                return 0;
            }    
            
            set
            {
                CounterStatistic stat = this.FindStatistic(CounterTypes.LowMinuteVent);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    this.sessionStatistics[(int)StatisticType.Counter].Add(new CounterStatistic(CounterTypes.LowMinuteVent, value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of times the apnea alarm has occurred.
        /// </summary>
        public uint ApneaAlarmCount
        {
            get
            {
                // This returns the stored apnea alarm count, or 0 when none was set.
                CounterStatistic stat = this.FindStatistic(CounterTypes.ApneaAlarm);
                if (stat != null)
                {
                    return stat.StatValue;
                }

                return 0;
            }    
            
            set
            {
                CounterStatistic stat = this.FindStatistic(CounterTypes.ApneaAlarm);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    this.sessionStatistics[(int)StatisticType.Counter].Add(new CounterStatistic(CounterTypes.ApneaAlarm, value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of times a low pressure support alarm has occurred.
        /// </summary>
        public uint LowPressureSupportCount
        {
            get
            {
                // This returns the stored low pressure support count, or 0 when none was set.
                CounterStatistic stat = this.FindStatistic(CounterTypes.LowPressureSupport);
                if (stat != null)
                {
                    return stat.StatValue;
                }

                return 0;
            }    
            
            set
            {
                CounterStatistic stat = this.FindStatistic(CounterTypes.LowPressureSupport);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    this.sessionStatistics[(int)StatisticType.Counter].Add(new CounterStatistic(CounterTypes.LowPressureSupport, value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of times a low tidal volume alarm has occurred.
        /// </summary>
        public uint LowTidalVolumeCount
        {
            get
            {
                // This returns the stored low tidal volume count, or 0 when none was set.
                CounterStatistic stat = this.FindStatistic(CounterTypes.LowTidalVolume);
                if (stat != null)
                {
                    return stat.StatValue;
                }

                return 0;
            }    
            
            set
            {
                CounterStatistic stat = this.FindStatistic(CounterTypes.LowTidalVolume);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    // As with the other counters, a second set replaces the first value instead of
                    // accumulating.
                    this.sessionStatistics[(int)StatisticType.Counter].Add(new CounterStatistic(CounterTypes.LowTidalVolume, value));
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
                // pctPatientTrigBreath is a percentage held as a MinMaxAvgPct statistic. Neither
                // the getter nor the setter checks its range, so nothing here keeps it within 0 to
                // 100.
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
                // Peak inspiratory flow has no mode gate; an absent entry reads as 0f.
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
        /// Encodes the SynchronyTrendSummary into XML.
        /// </summary>
        /// <param name="document"> 
        /// The document context in which to create the node.
        /// </param>
        /// <returns>The XML encoded SynchronyTrend Summary.</returns>
        public override XmlNode ToXml(XmlDocument document)
        {
            // The XML produced is exactly the base class's. This class contributes no elements of
            // its own, even for the mode-gated pressures.
            return base.ToXml(document);
        }

        /// <summary>
        /// Get the SynchronyTrend Session Summary type.
        /// </summary>
        /// <returns>The Synchrony Session Summary Type.</returns>
        public override SessionSummaryTypes SessionSummaryType()
        {
            // This returns a fixed tag that is the same for every instance, whatever the therapy
            // mode.
            return SessionSummaryTypes.Synchrony;
        }
    }
}
