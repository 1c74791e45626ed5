/*
 * Wraps the inherited per-type statistic lists of a session summary in typed properties for a
 * classic trend device summary. Each getter looks a statistic up through FindStatistic and falls
 * back to a default when it is absent. Several getters also return that default unless the current
 * therapy mode is in a listed set. Each setter updates the first matching statistic in place or
 * appends a new one to the list indexed by its StatisticType, so repeated sets keep one entry per
 * type. The mode passed to the constructor can later be replaced through the inherited TherapyMode
 * property, and getters read it anew on every call.
 */
using System;
using System.Xml;
using Encore.Logger;
using Encore.Utilities;
using Zentevik.Obtedex.TherapyDataContainers.Utilities;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.SessionSummary
{
    /// <summary>
    /// Series accessory session summary data.
    /// </summary>
    [Serializable]
    public class ClassicTrendSummary : TherapyDeviceSummary, IXmlDebug
    {
        #region public
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ClassicTrendSummary"/> class.
        /// </summary>
        /// <param name="mode">The mode</param>
        public ClassicTrendSummary(TherapyModes mode)
        {
            // The inherited SessionSummary constructor has already created one empty list per
            // StatisticType, so the setters below can index sessionStatistics without further
            // setup.
            this.therapyMode = mode;
        }

        /// <summary>
        /// Exposes the LastHumidifierSetting counter, which is read in every therapy mode.
        /// </summary>
        public uint LastHumidifierSetting
        {
            get
            {
                // An absent counter reads as 0, unlike the base GetStatistic, which returns -1, so
                // a missing value and a stored 0 look the same here.
                uint retVal = 0;

                CounterStatistic stat = FindStatistic(CounterTypes.LastHumidifierSetting);
                if ( stat != null)
                {
                    retVal = stat.StatValue;
                }

                return retVal;
            }
            set
            {
                // Updating in place rather than appending keeps a single counter of this type;
                // FindStatistic returns the first match, so any later duplicate would never be
                // read.
                CounterStatistic stat = FindStatistic(CounterTypes.LastHumidifierSetting);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    // Appends straight into the Counter list, as the base SetStatistic for
                    // counters does, without going through Add(StatisticData).
                    this.sessionStatistics[(int)StatisticType.Counter].Add(new CounterStatistic(CounterTypes.LastHumidifierSetting, value));
                }
            }
        }
        /// <summary>
        /// The three average pressures are read regardless of therapy mode and read as 0.0f when
        /// absent.
        /// </summary>
        public float AvgCpap
        {
            get
            {
                float retVal = 0.0f;

                MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.avgCPAPPressure);
                if ( stat != null)
                {
                    retVal = stat.StatValue;
                }

                return retVal;
            }
            set
            {
                MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.avgCPAPPressure);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    // New entries go into the MinMaxAvgPct list, which is the only list
                    // FindStatistic(MMAPTypes) searches, so the next get finds this value.
                    this.sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.avgCPAPPressure, value));
                }
            }
        }
        public float AvgEpap
        {
            get
            {
                float retVal = 0.0f;

                MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.avgEPAP);
                if ( stat != null)
                {
                    retVal = stat.StatValue;
                }

                return retVal;
            }
            set
            {
                MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.avgEPAP);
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
        public float AvgIpap
        {
            get
            {
                float retVal = 0.0f;

                MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.avgIPAP);
                if ( stat != null)
                {
                    retVal = stat.StatValue;
                }

                return retVal;
            }
            set
            {
                MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.avgIPAP);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    this.sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.avgIPAP, value));
                }
            }
        }
        public float LastFlexSetting
        {
            get
            {
                float retVal = 0.0f;

                // Only these four modes expose a stored flex setting; for example, with mode APAP
                // a stored value of 2 still reads as 0.0f.
                if (this.therapyMode == TherapyModes.CPAP_PLUS ||
                    this.therapyMode == TherapyModes.STAC ||
                    this.therapyMode == TherapyModes.APAP_PLUS ||
                    this.therapyMode == TherapyModes.APAP_PLUS_CHECK)
                {
                    MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.flexSetting);
                    if ( stat != null)
                    {
                        retVal = stat.StatValue;
                    }
                }

                return retVal;
            }
            set
            {
                // The setter ignores the mode, so a value set in a mode the getter excludes is
                // kept and still appears in ToXml, yet reads back as 0.0f.
                MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.flexSetting);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    this.sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.flexSetting, value));
                }
            }
        }
        public float LastCPAPpressure
        {
            // The CPAP setting is read in every mode, unlike the EPAP and IPAP settings below.
            get
            {
                float retVal = 0.0f;

                MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.CPAPSetting);
                if ( stat != null)
                {
                    retVal = stat.StatValue;
                }

                return retVal;
            }
            set
            {
                MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.CPAPSetting);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    this.sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.CPAPSetting, value));
                }
            }
        }
        public float LastEPAPpressure
        {
            get
            {
                float retVal = 0.0f;

                // The EPAP setting is returned only in ST and STAC modes; other modes read 0.0f.
                if (this.therapyMode == TherapyModes.ST ||
                    this.therapyMode == TherapyModes.STAC)
                {
                    MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.EPAPSetting);
                    if ( stat != null)
                    {
                        retVal = stat.StatValue;
                    }
                }

                return retVal;
            }
            set
            {
                MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.EPAPSetting);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    this.sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.EPAPSetting, value));
                }
            }
        }
        public float LastIPAPpressure
        {
            get
            {
                float retVal = 0.0f;

                // Same mode gate as LastEPAPpressure, so EPAP and IPAP settings are visible
                // together or not at all.
                if (this.therapyMode == TherapyModes.ST ||
                    this.therapyMode == TherapyModes.STAC)
                {
                    MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.IPAPSetting);
                    if ( stat != null)
                    {
                        retVal = stat.StatValue;
                    }
                }

                return retVal;
            }
            set
            {
                MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.IPAPSetting);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    this.sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.IPAPSetting, value));
                }
            }
        }
        public float OverallMaxAPAPsetting
        {
            get
            {
                float retVal = 0.0f;

                // The APAP limits are read only in the four APAP modes, with or without PLUS or
                // CHECK.
                if (this.therapyMode == TherapyModes.APAP ||
                    this.therapyMode == TherapyModes.APAP_PLUS ||
                    this.therapyMode == TherapyModes.APAP_CHECK ||
                    this.therapyMode == TherapyModes.APAP_PLUS_CHECK)
                {
                    MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.maxAPAPSetting);
                    if ( stat != null)
                    {
                        retVal = stat.StatValue;
                    }
                }

                return retVal;
            }
            set
            {
                // As with the other setters, the mode is not checked before storing.
                MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.maxAPAPSetting);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    this.sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.maxAPAPSetting, value));
                }
            }
        }
        public float OverallMinAPAPsetting
        {
            get
            {
                // The fallback here is float.MaxValue, not 0, so an absent statistic or a non-APAP
                // mode reads as float.MaxValue; for example, in APAP mode setting 4.0 appends an
                // entry and the getter returns 4.0, and setting 5.0 afterwards overwrites that
                // same entry.
                float retVal = float.MaxValue;

                if (this.therapyMode == TherapyModes.APAP ||
                    this.therapyMode == TherapyModes.APAP_PLUS ||
                    this.therapyMode == TherapyModes.APAP_CHECK ||
                    this.therapyMode == TherapyModes.APAP_PLUS_CHECK)
                {
                    MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.minAPAPSetting);
                    if ( stat != null)
                    {
                        retVal = stat.StatValue;
                    }
                }

                return retVal;
            }
            set
            {
                MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.minAPAPSetting);
                if (stat != null)
                {
                    stat.StatValue = value;
                }
                else
                {
                    this.sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.minAPAPSetting, value));
                }
            }
        }
        #endregion public
        #region IXmlDebug Members
        /// <summary>
        /// Delegates to TherapyDeviceSummary.ToXml, which throws ArgumentNullException for a null
        /// document and writes one child element per stored statistic, named after its type, in
        /// StatisticType order.
        /// </summary>
        public override XmlNode ToXml(XmlDocument document)
        {
            return base.ToXml(document);
        }
        #endregion

        /// <summary>
        /// Sessions the summary type.
        /// </summary>
        /// <returns/>
        public override SessionSummaryTypes SessionSummaryType()
        {
            // The base ToXml writes this value into the Type attribute of the summary element.
            return SessionSummaryTypes.ClassicTrend;
        }
    }
}
