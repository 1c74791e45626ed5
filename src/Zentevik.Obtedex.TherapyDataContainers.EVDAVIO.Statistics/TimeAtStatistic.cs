/*
 * Stores one time-valued statistic as a TimeSpan tagged with its TimeAtTypes subtype, always
 * reporting the TimeAt category.
 */
using System;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics {
					/// <summary>
					/// TimeAt statistics
					/// </summary>
					[Serializable]
					public class TimeAtStatistic : StatisticData {
						private TimeSpan statValue;
						private TimeAtTypes timeAtType; 

						public TimeAtStatistic(TimeAtTypes timeAtType, TimeSpan Value) {
							this.timeAtType=timeAtType;
							statValue=Value;
						}

						public override StatisticType Type {get {return StatisticType.TimeAt;}}
						public TimeAtTypes TimeAtType {get {return timeAtType;}}

						public TimeSpan StatValue {
							get {return statValue;}
							set {statValue=value;}
						} // StatValue

						/// <summary>
						/// Joins category and subtype with a colon, giving "TimeAt:TimeAtLargeLeak"
						/// for a large-leak entry.
						/// </summary>
						public override string FullType {get {string str = StatisticType.TimeAt.ToString() + ":" + timeAtType.ToString(); return str;}}
					}
}
