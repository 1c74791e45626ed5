/*
 * Holds the settings and session statistics of a therapy-device summary that accepts only ASV
 * mode. Every value is stored as a typed statistic entry in the inherited sessionStatistics
 * buckets, not in fields of its own. Each property finds its entry with FindStatistic by a
 * statistic-type key. The getter returns the entry's value, or a default when there is none. The
 * setter overwrites the entry it finds, or appends a new one to the bucket indexed by
 * StatisticType. Most values are float MinMaxAvgPct entries; MinutesLargeLeak is a TimeSpan TimeAt
 * entry, and XML output is left entirely to the base class.
 */
using System;
using System.Xml;

using Zentevik.Obtedex.TherapyDataContainers.Exception;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.SessionSummary {
	[Serializable]
	public class VentilatorTrendSummary3 : TherapyDeviceSummary {
		/// <summary>
		/// Any mode other than ASV throws InvalidSmartcardFormatException before therapyMode is
		/// assigned, so an instance that exists always carries ASV; passing any other TherapyModes
		/// value yields no object at all.
		/// </summary>
		public VentilatorTrendSummary3(TherapyModes mode)
																{
																if (mode!=TherapyModes.ASV)
																				throw new InvalidSmartcardFormatException("Unexpected therapy mode for venttrendsummary3");
																therapyMode = mode;
																}

		#region Settings and Statistics
		/// <summary>
		/// Every property below follows this pattern. The getter returns 0 when FindStatistic finds
		/// no flexSetting entry. The setter changes a found entry in place and adds a new entry to
		/// the MinMaxAvgPct bucket only when none is found.
		/// </summary>
		public float FlexSetting {
			get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.flexSetting); return (stat==null)?0:stat.StatValue;}
			set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.flexSetting);
				if (stat!=null)
					stat.StatValue = value;
				else
					sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.flexSetting, value));}
		}

		/// <summary>
		/// An unset maximum reads as 0, whereas the two minimum settings below read as
		/// float.MaxValue when unset.
		/// </summary>
		public float MaxPressureSetting {
			get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.maxPressureSetting); return (stat==null)?0:stat.StatValue;}
			set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.maxPressureSetting);
				if (stat!=null)
					stat.StatValue = value;
				else
					sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.maxPressureSetting, value));}
		}

		/// <summary>
		/// An absent entry reads as float.MaxValue rather than 0, so it is not mistaken for a
		/// stored 0. With nothing stored, Math.Min(MinEPAPSetting, 4.0f) gives 4.0f.
		/// </summary>
		public float MinEPAPSetting {
			get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.minEPAPSetting); return (stat==null)?float.MaxValue:stat.StatValue;}
			set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.minEPAPSetting);
				if (stat!=null)
					stat.StatValue = value;
				else
					sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.minEPAPSetting, value));}
		}

		/// <summary>
		/// Absence reads as 0 here but as float.MaxValue for MinEPAPSetting, so with neither entry
		/// stored the pair reads min float.MaxValue and max 0, a minimum above the maximum.
		/// </summary>
		public float MaxEPAPSetting {
			get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.maxEPAPSetting); return (stat==null)?0:stat.StatValue;}
			set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.maxEPAPSetting);
				if (stat!=null)
					stat.StatValue = value;
				else
					sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.maxEPAPSetting, value));}
		}

		/// <summary>
		/// Defaults to float.MaxValue when absent, matching MinEPAPSetting; its partner
		/// MaxPressureSupportSetting defaults to 0, so an unset pair again reads min above max.
		/// </summary>
		public float MinPressureSupportSetting {
			get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.minPressureSupportSetting); return (stat==null)?float.MaxValue:stat.StatValue;}
			set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.minPressureSupportSetting);
				if (stat!=null)
					stat.StatValue = value;
				else
					sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.minPressureSupportSetting, value));}
		}

		public float MaxPressureSupportSetting {
			get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.maxPressureSupportSetting); return (stat==null)?0:stat.StatValue;}
			set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.maxPressureSupportSetting);
				if (stat!=null)
					stat.StatValue = value;
				else
					sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.maxPressureSupportSetting, value));}
		}

		/// <summary>
		/// Stores the breath rate setting under breathRateSetting, a key separate from
		/// avgBreathRate, which AverageBreathRate uses for the measured average.
		/// </summary>
		public float BreathRateSetting {
			get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.breathRateSetting); return (stat==null)?0:stat.StatValue;}
			set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.breathRateSetting);
				if (stat!=null)
					stat.StatValue = value;
				else
					sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.breathRateSetting, value));}
		}

		/// <summary>
		/// The setter makes no range check, so any float, including values outside 0 to 100, is
		/// kept exactly as given under pctPatientTrigBreath.
		/// </summary>
		public float PctPatientTriggeredBreaths {
			get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.pctPatientTrigBreath); return (stat==null)?0:stat.StatValue;}
			set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.pctPatientTrigBreath);
				if (stat!=null)
					stat.StatValue = value;
				else
					sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.pctPatientTrigBreath, value));}
		}

		public float PctNightInVariableBreathing {
			get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.pctNightInVariableBreathing); return (stat==null)?0:stat.StatValue;}
			set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.pctNightInVariableBreathing);
				if (stat!=null)
					stat.StatValue = value;
				else
					sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.pctNightInVariableBreathing, value));}
		}

		/// <summary>
		/// Like the other percentage properties, an absent entry reads as 0, the same as a stored 0
		/// percent.
		/// </summary>
		public float PctNightInCSR {
			get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.pctNightInCSR); return (stat==null)?0:stat.StatValue;}
			set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.pctNightInCSR);
				if (stat!=null)
					stat.StatValue = value;
				else
					sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.pctNightInCSR, value));}
		}

		/// <summary>
		/// The event-index properties from here to ObstructedBreathingIndex read 0 when absent, so
		/// reading the property cannot tell an unreported index from a stored 0.
		/// </summary>
		public float ClearAirwayApneaIndex {
			get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.ClearAirwayApneaIndex); return (stat==null)?0:stat.StatValue;}
			set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.ClearAirwayApneaIndex);
				if (stat!=null)
					stat.StatValue = value;
				else
					sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.ClearAirwayApneaIndex, value));}
		}

		public float ObstructedAirwayApneaIndex {
			get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.ObstructedAirwayApneaIndex); return (stat==null)?0:stat.StatValue;}
			set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.ObstructedAirwayApneaIndex);
				if (stat!=null)
					stat.StatValue = value;
				else
					sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.ObstructedAirwayApneaIndex, value));}
		}

		public float HypopneaIndex {
			get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.HypopneaIndex); return (stat==null)?0:stat.StatValue;}
			set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.HypopneaIndex);
				if (stat!=null)
					stat.StatValue = value;
				else
					sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.HypopneaIndex, value));}
		}

		public float LargeLeakAHIndex {
			get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.LargeLeakAHIndex); return (stat==null)?0:stat.StatValue;}
			set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.LargeLeakAHIndex);
				if (stat!=null)
					stat.StatValue = value;
				else
					sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.LargeLeakAHIndex, value));}
		}

		public float SevereSnoreIndex {
			get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.SevereSnoreIndex); return (stat==null)?0:stat.StatValue;}
			set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.SevereSnoreIndex);
				if (stat!=null)
					stat.StatValue = value;
				else
					sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.SevereSnoreIndex, value));}
		}

		public float FlowLimitationIndex {
			get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.FlowLimitationIndex); return (stat==null)?0:stat.StatValue;}
			set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.FlowLimitationIndex);
				if (stat!=null)
					stat.StatValue = value;
				else
					sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.FlowLimitationIndex, value));}
		}

		public float ObstructedBreathingIndex {
			get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.ObstructedBreathingIndex); return (stat==null)?0:stat.StatValue;}
			set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.ObstructedBreathingIndex);
				if (stat!=null)
					stat.StatValue = value;
				else
					sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.ObstructedBreathingIndex, value));}
		}

		/// <summary>
		/// This is the only TimeSpan property. It looks up a TimeAtTypes key, gets a
		/// TimeAtStatistic back, returns TimeSpan.Zero when absent, and appends to the TimeAt
		/// bucket rather than the MinMaxAvgPct bucket.
		/// </summary>
		public TimeSpan MinutesLargeLeak {
			get {TimeAtStatistic stat = FindStatistic(TimeAtTypes.TimeAtLargeLeak); return (stat==null)?TimeSpan.Zero:stat.StatValue;}
			set {TimeAtStatistic stat = FindStatistic(TimeAtTypes.TimeAtLargeLeak);
				if (stat!=null)
					stat.StatValue = value;
				else
					sessionStatistics[(int)StatisticType.TimeAt].Add(new TimeAtStatistic(TimeAtTypes.TimeAtLargeLeak, value));}
		}

		/// <summary>
		/// Backed by the avgTotalLeak entry, the same key YodaSummary's AvgLeak reads and writes.
		/// </summary>
		public float AverageLeak {
			get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.avgTotalLeak); return (stat==null)?0:stat.StatValue;}
			set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.avgTotalLeak);
				if (stat!=null)
					stat.StatValue = value;
				else
					sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.avgTotalLeak, value));}
		}

		/// <summary>
		/// Backed by ninetyPctTotalLeak, a separate entry from the average leak, so setting one
		/// never changes the other.
		/// </summary>
		public float NinetyPctLeak {
			get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.ninetyPctTotalLeak); return (stat==null)?0:stat.StatValue;}
			set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.ninetyPctTotalLeak);
				if (stat!=null)
					stat.StatValue = value;
				else
					sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.ninetyPctTotalLeak, value));}
		}

		/// <summary>
		/// Uses the avgBreathRate key, shared with YodaSummary.AvgBreathRate.
		/// </summary>
		public float AverageBreathRate {
			get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.avgBreathRate); return (stat==null)?0:stat.StatValue;}
			set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.avgBreathRate);
				if (stat!=null)
					stat.StatValue = value;
				else
					sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.avgBreathRate, value));}
		}

		public float AverageMinuteVent {
			get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.avgMinuteVent); return (stat==null)?0:stat.StatValue;}
			set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.avgMinuteVent);
				if (stat!=null)
					stat.StatValue = value;
				else
					sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.avgMinuteVent, value));}
		}

		/// <summary>
		/// Uses the avgEPAP key that YodaSummary.AvgEPAP also reads, but this getter makes no
		/// therapy-mode check and returns 0 when the entry is absent.
		/// </summary>
		public float AverageEPAPPressure {
			get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.avgEPAP); return (stat==null)?0:stat.StatValue;}
			set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.avgEPAP);
				if (stat!=null)
					stat.StatValue = value;
				else
					sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.avgEPAP, value));}
		}

		/// <summary>
		/// Stored under ninetyPctEPAP, independent of the avgEPAP entry behind AverageEPAPPressure.
		/// </summary>
		public float NinetyPctEPAPPressure {
			get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.ninetyPctEPAP); return (stat==null)?0:stat.StatValue;}
			set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.ninetyPctEPAP);
				if (stat!=null)
					stat.StatValue = value;
				else
					sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.ninetyPctEPAP, value));}
		}

		public float AveragePressureSupport {
			get {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.avgPressureSupport); return (stat==null)?0:stat.StatValue;}
			set {MinMaxAvgPctStatistic stat = FindStatistic(MMAPTypes.avgPressureSupport);
				if (stat!=null)
					stat.StatValue = value;
				else
					sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(MMAPTypes.avgPressureSupport, value));}
		}
		#endregion

		/// <summary>
		/// Returns the base class's XML node unchanged; no element of its own is added here.
		/// </summary>
		public override XmlNode ToXml(XmlDocument document) {return base.ToXml(document);}
		/// <summary>
		/// Identifies instances as VentilatorTrend3 to code that branches on the summary type.
		/// </summary>
		public override SessionSummaryTypes SessionSummaryType() {return SessionSummaryTypes.VentilatorTrend3;}
	}
}
