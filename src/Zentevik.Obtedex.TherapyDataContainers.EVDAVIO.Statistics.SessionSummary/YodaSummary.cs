/*
 * Holds the settings and session statistics of a therapy-device summary for any therapy mode. Its
 * values are kept, as in VentilatorTrendSummary3, as typed entries in the inherited
 * sessionStatistics buckets, found by key with FindStatistic. Setters update a found entry or
 * append a new one. The getters for AvgIPAP and AvgEPAP consult therapyMode first and throw in a
 * single-pressure mode. Three index getters return -1 rather than 0 when their entry is absent.
 * Counter values are uint entries in the Counter bucket. The type reports itself as CSeries.
 */
using System;
using System.Xml;

using Zentevik.Obtedex.TherapyDataContainers.DataParsing.Common;
using Zentevik.Obtedex.TherapyDataContainers.Exception;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.SessionSummary {
					[Serializable]
					public class YodaSummary : TherapyDeviceSummary {
						/// <summary>
						/// No mode is rejected here, unlike VentilatorTrendSummary3. The stored
						/// mode later decides whether AvgIPAP and AvgEPAP can be read at all.
						/// </summary>
						public YodaSummary(TherapyModes mode)
																									{
																									therapyMode = mode;
																									}

						#region Settings
						/// <summary>
						/// A uint counter entry: the getter returns 0 when absent, and the setter
						/// appends to the Counter bucket instead of the MinMaxAvgPct bucket.
						/// </summary>
						public uint LastHumidifierSetting {
							get {CounterStatistic stat = FindStatistic(CounterTypes.LastHumidifierSetting); return (stat==null)?0:stat.StatValue;}
							set {CounterStatistic stat = FindStatistic(CounterTypes.LastHumidifierSetting);
								if (stat!=null)
									stat.StatValue = value;
								else
									sessionStatistics[(int)StatisticType.Counter].Add(new CounterStatistic(CounterTypes.LastHumidifierSetting, value));}
						}

						public float FlexSetting {
							get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.flexSetting); return (stat==null)?0:stat.StatValue;}
							set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.flexSetting);
								if (stat!=null)
									stat.StatValue = value;
								else
									sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.flexSetting, value));}
						}
						#endregion

						#region Standard Session Statistics
						/// <summary>
						/// The mode is checked before the lookup. In a single-pressure mode the
						/// getter throws InvalidSmartcardFormatException even if an avgIPAP entry
						/// exists; otherwise it returns the entry, or 0 when absent. The setter has
						/// no such check, so a value stored in a single-pressure mode cannot be
						/// read back through this property.
						/// </summary>
						public float AvgIPAP {
							get {if (!TherapyModeUtilities.IsSinglePressureMode(therapyMode)) {
										MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.avgIPAP); if (stat!=null) return stat.StatValue;} else throw new InvalidSmartcardFormatException("Mode & Settings do not match"); return 0;}
							set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.avgIPAP);
								if (stat!=null)
									stat.StatValue = value;
								else
									sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.avgIPAP, value));}
						}

						/// <summary>
						/// Same mode gate as AvgIPAP, over the avgEPAP key.
						/// VentilatorTrendSummary3.AverageEPAPPressure reads that key with no gate.
						/// </summary>
						public float AvgEPAP {
							get {if (!TherapyModeUtilities.IsSinglePressureMode(therapyMode)) {
										MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.avgEPAP); if (stat!=null) return stat.StatValue;} else throw new InvalidSmartcardFormatException("Mode & Settings do not match"); return 0;}
							set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.avgEPAP);
								if (stat!=null)
									stat.StatValue = value;
								else
									sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.avgEPAP, value));}
						}

						public float AvgLeak {
							get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.avgTotalLeak); return (stat==null)?0:stat.StatValue;}
							set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.avgTotalLeak);
								if (stat!=null)
									stat.StatValue = value;
								else
									sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.avgTotalLeak, value));}
						}

						/// <summary>
						/// Backed by the avgExhaledTidalVolume entry, returning 0 when absent.
						/// </summary>
						public float AvgExhaledTidal {
							get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.avgExhaledTidalVolume); return (stat==null)?0:stat.StatValue;}
							set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.avgExhaledTidalVolume);
								if (stat!=null)
									stat.StatValue = value;
								else
									sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.avgExhaledTidalVolume, value));}
						}

						/// <summary>
						/// Backed by the avgPeakInspFlow key, whose spelling differs from the
						/// property name.
						/// </summary>
						public float AvgPeakInsFlow {
							get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.avgPeakInspFlow); return (stat==null)?0:stat.StatValue;}
							set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.avgPeakInspFlow);
								if (stat!=null)
									stat.StatValue = value;
								else
									sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.avgPeakInspFlow, value));}
						}

						/// <summary>
						/// Reads and writes the pctPatientTrigBreath entry, the same key as
						/// VentilatorTrendSummary3.PctPatientTriggeredBreaths.
						/// </summary>
						public float AvgTrigBreath {
							get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.pctPatientTrigBreath); return (stat==null)?0:stat.StatValue;}
							set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.pctPatientTrigBreath);
								if (stat!=null)
									stat.StatValue = value;
								else
									sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.pctPatientTrigBreath, value));}
						}

						public float AvgBreathRate {
							get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.avgBreathRate); return (stat==null)?0:stat.StatValue;}
							set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.avgBreathRate);
								if (stat!=null)
									stat.StatValue = value;
								else
									sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.avgBreathRate, value));}
						}

						/// <summary>
						/// Backed by the avgTitTot key, whose spelling differs from the property
						/// name.
						/// </summary>
						public float AvgTiTotal {
							get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.avgTitTot); return (stat==null)?0:stat.StatValue;}
							set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.avgTitTot);
								if (stat!=null)
									stat.StatValue = value;
								else
									sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.avgTitTot, value));}
						}

						public float AvgMinuteVent {
							get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.avgMinuteVent); return (stat==null)?0:stat.StatValue;}
							set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.avgMinuteVent);
								if (stat!=null)
									stat.StatValue = value;
								else
									sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.avgMinuteVent, value));}
						}

						/// <summary>
						/// A uint count in the Counter bucket, kept apart from ApneaIndex, which is
						/// a float MinMaxAvgPct entry; setting one leaves the other untouched.
						/// </summary>
						public uint ApneaCount {
							get {CounterStatistic stat = FindStatistic(CounterTypes.ApneaCounter); return (stat==null)?0:stat.StatValue;}
							set {CounterStatistic stat = FindStatistic(CounterTypes.ApneaCounter);
								if (stat!=null)
									stat.StatValue = value;
								else
									sessionStatistics[(int)StatisticType.Counter].Add(new CounterStatistic(CounterTypes.ApneaCounter, value));}
						}

						public float ApneaIndex {
							get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.ApneaIndex); return (stat==null)?0:stat.StatValue;}
							set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.ApneaIndex);
								if (stat!=null)
									stat.StatValue = value;
								else
									sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.ApneaIndex, value));}
						}

						/// <summary>
						/// From here to the end of the region, an absent entry reads as -1 rather
						/// than 0, so a missing index is distinguishable from a stored 0.
						/// VentilatorTrendSummary3.HypopneaIndex returns 0 for the same absence.
						/// </summary>
						public float HypopneaIndex {
							get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.HypopneaIndex); return (stat==null)?-1:stat.StatValue;}
							set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.HypopneaIndex);
								if (stat!=null)
									stat.StatValue = value;
								else
									sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.HypopneaIndex, value));}
						}

						/// <summary>
						/// Returns -1 when no ClearAirwayApneaIndex entry exists.
						/// </summary>
						public float ClearAirwayApneaIndex {
							get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.ClearAirwayApneaIndex); return (stat==null)?-1:stat.StatValue;}
							set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.ClearAirwayApneaIndex);
								if (stat!=null)
									stat.StatValue = value;
								else
									sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.ClearAirwayApneaIndex, value));}
						}

						/// <summary>
						/// Returns -1 when no ObstructedAirwayApneaIndex entry exists.
						/// </summary>
						public float ObstructedAirwayApneaIndex {
							get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.ObstructedAirwayApneaIndex); return (stat==null)?-1:stat.StatValue;}
							set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.ObstructedAirwayApneaIndex);
								if (stat!=null)
									stat.StatValue = value;
								else
									sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.ObstructedAirwayApneaIndex, value));}
						}
						#endregion

						/// <summary>
						/// Returns the base class's XML node with nothing added.
						/// </summary>
						public override XmlNode ToXml(XmlDocument document) {return base.ToXml(document);}
						/// <summary>
						/// Reports CSeries rather than a type of its own, so code that branches on
						/// the summary type handles it as CSeries.
						/// </summary>
						public override SessionSummaryTypes SessionSummaryType() {return SessionSummaryTypes.CSeries;}
					}
}
