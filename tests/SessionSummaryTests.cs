/*
 * Exercises the session summary classes that hold per-session therapy statistics. The tests cover
 * reading a summary back through a session and its XML, replacing a statistic when a property is
 * set twice, and mode-dependent reads that give a default or throw. They also cover lookups of
 * absent statistics, a serializer round trip, and the summary type each class reports. The Count
 * helper counts statistics through the summary's per-type enumerator, which lets the tests check
 * that setters replace rather than add.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.Tests
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Xml;
    using Xunit;
    using Zentevik.Obtedex.TherapyDataContainers.Base;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.SessionSummary;
    using Zentevik.Obtedex.TherapyDataContainers.Exception;

    public class SessionSummaryTests
    {
        [Fact]
        public void SleepTrendSummaryReadsBackThroughTheSession()
        {
            TherapySession session = new TherapySession(new DateTime(2026, 3, 1, 22, 0, 0), DeviceDataSource.Eclipse);
            // The summary is built for CPAP mode, and the CPAP pressure read below depends on
            // that: in a non-CPAP mode the same property reads back as its default.
            SleepTrendSummary summary = new SleepTrendSummary(TherapyModes.CPAP);
            summary.LastCPAPpressure = 9.5f;
            summary.SetStatistic(CounterTypes.ApneaCounter, 4);
            summary.SecondsApnea = TimeSpan.FromSeconds(95);
            session.AddStatistics(summary);

            // The session's TherapyDeviceSummary is expected to come back as a SleepTrendSummary
            // with all three values intact.
            SleepTrendSummary read = Assert.IsType<SleepTrendSummary>(session.TherapyDeviceSummary);
            Assert.Equal(9.5f, read.LastCPAPpressure);
            Assert.Equal(4, read.GetStatistic(CounterTypes.ApneaCounter));
            Assert.Equal(TimeSpan.FromSeconds(95), read.SecondsApnea);
            // The XML element names differ from the property names: LastCPAPpressure is written as
            // CPAPSetting and SecondsApnea as TimeAtApnea. The summary node itself is picked by
            // its Type attribute.
            XmlNode xml = session.ToXml(new XmlDocument()).SelectSingleNode("TherapyDeviceSummary[@Type='SleepTrend']");
            Assert.Equal("9.5", xml.SelectSingleNode("CPAPSetting/@Value").Value);
            Assert.Equal("4", xml.SelectSingleNode("ApneaCounter/@Value").Value);
            // A time value is written as hours:minutes:seconds, so 95 seconds gives 00:01:35.
            Assert.Equal("00:01:35", xml.SelectSingleNode("TimeAtApnea/@Value").Value);
        }

        [Fact]
        public void SettingTwiceKeepsOneStatisticWithTheNewValue()
        {
            SleepTrendSummary sleepTrend = new SleepTrendSummary(TherapyModes.APAP);
            sleepTrend.MinTitratedCPAP = 5f;
            // A second set must overwrite, not add; the counts below check that one statistic is
            // stored per property.
            sleepTrend.MinTitratedCPAP = 6f;
            sleepTrend.MinutesLargeLeak = TimeSpan.FromMinutes(1);
            sleepTrend.MinutesLargeLeak = TimeSpan.FromMinutes(2);
            SleepTrendSummary2 sleepTrend2 = new SleepTrendSummary2(TherapyModes.CPAP);
            sleepTrend2.RampActivation = 1;
            sleepTrend2.RampActivation = 2;
            SmartAutoTrendSummary smartAuto = new SmartAutoTrendSummary(TherapyModes.APAP);
            smartAuto.SecondsApnea = TimeSpan.FromSeconds(1);
            smartAuto.SecondsApnea = TimeSpan.FromSeconds(2);
            VentilatorTrendSummary2 vent = new VentilatorTrendSummary2(TherapyModes.ST);
            vent.AvgLeak = 10f;
            vent.AvgLeak = 11f;
            vent.CSR = 1;
            vent.CSR = 2;

            Assert.Equal(6f, sleepTrend.MinTitratedCPAP);
            Assert.Equal(TimeSpan.FromMinutes(2), sleepTrend.MinutesLargeLeak);
            // MinTitratedCPAP and MinutesLargeLeak were each set twice, yet only two statistics
            // exist across the two kinds, one per property.
            Assert.Equal(2, Count(sleepTrend, StatisticType.MinMaxAvgPct) + Count(sleepTrend, StatisticType.TimeAt));
            Assert.Equal(2, sleepTrend2.GetStatistic(CounterTypes.RampActivation));
            Assert.Equal(1, Count(sleepTrend2, StatisticType.Counter));
            Assert.Equal(TimeSpan.FromSeconds(2), smartAuto.SecondsApnea);
            Assert.Equal(1, Count(smartAuto, StatisticType.TimeAt));
            Assert.Equal(11f, vent.AvgLeak);
            Assert.Equal(2, vent.GetStatistic(CounterTypes.CSR));
            // AvgLeak and CSR likewise leave one stored statistic each, one min/max/avg and one
            // counter.
            Assert.Equal(2, Count(vent, StatisticType.MinMaxAvgPct) + Count(vent, StatisticType.Counter));
        }

        [Fact]
        public void ReadsOutsideTheirModeGiveTheirDefault()
        {
            // This BIPAP-mode summary is given CPAP values. The setters do not throw, but the
            // reads below ignore what was stored.
            SleepTrendSummary sleepTrend = new SleepTrendSummary(TherapyModes.BIPAP);
            sleepTrend.LastCPAPpressure = 9f;
            sleepTrend.MinTitratedCPAP = 5f;
            ClassicTrendSummary classic = new ClassicTrendSummary(TherapyModes.CPAP);
            classic.LastEPAPpressure = 6f;
            classic.OverallMinAPAPsetting = 4f;

            // The default depends on the property: a last-pressure read gives 0, and a minimum
            // gives float.MaxValue.
            Assert.Equal(0f, sleepTrend.LastCPAPpressure);
            Assert.Equal(float.MaxValue, sleepTrend.MinTitratedCPAP);
            Assert.Equal(0f, classic.LastEPAPpressure);
            Assert.Equal(float.MaxValue, classic.OverallMinAPAPsetting);
        }

        [Fact]
        public void VentilatorReadsOutsideTheirModeThrow()
        {
            // The ventilator-family summaries throw instead of giving a default when a pressure is
            // read outside the modes it applies to, for example IPAP in CPAP mode or CPAP in BIPAP
            // mode.
            Assert.Throws<InvalidSmartcardFormatException>(() => new VentilatorTrendSummary(TherapyModes.CPAP).AvgIPAP);
            Assert.Throws<InvalidSmartcardFormatException>(() => new VentilatorTrendSummary(TherapyModes.BIPAP).AvgCPAP);
            Assert.Throws<InvalidSmartcardFormatException>(() => new VentilatorTrendSummary2(TherapyModes.APAP).MaxIPAPSetting);
            Assert.Throws<InvalidSmartcardFormatException>(() => new SynchronyTrendSummary(TherapyModes.CPAP).AvgEPAP);
            Assert.Throws<InvalidSmartcardFormatException>(() => new SynchronyTrendSummary(TherapyModes.ST).AvgCPAP);
            Assert.Throws<InvalidSmartcardFormatException>(() => new YodaSummary(TherapyModes.CPAP).AvgIPAP);
            // In a mode that fits, the same kind of read returns the stored value.
            VentilatorTrendSummary bilevel = new VentilatorTrendSummary(TherapyModes.BIPAP);
            bilevel.AvgIPAP = 14f;
            Assert.Equal(14f, bilevel.AvgIPAP);
        }

        [Fact]
        public void VentilatorTrendSummary3RefusesAllButASV()
        {
            // Only ASV is accepted, and the check happens in the constructor, so even BIPAPAutoSV
            // fails at creation.
            Assert.Throws<InvalidSmartcardFormatException>(() => new VentilatorTrendSummary3(TherapyModes.BIPAPAutoSV));
            Assert.Equal(TherapyModes.ASV, new VentilatorTrendSummary3(TherapyModes.ASV).TherapyMode);
        }

        [Fact]
        public void SessionSummaryFindsWhatItIsGivenAndMissesTheRest()
        {
            OximetrySummary summary = new OximetrySummary();
            // Each kind of missing statistic has its own marker: -1 for a min/max/avg value, -1
            // for a counter, and null for a time-at value.
            Assert.Equal(-1f, summary.GetStatistic(MMAPTypes.AvgO2Saturation));
            Assert.Equal(-1, summary.GetStatistic(CounterTypes.ApneaCounter));
            Assert.Null(summary.GetStatistic(TimeAtTypes.TimeAtDesaturation88AndBelow));

            // Add returns true for each statistic kind. The values then read back and appear in
            // the XML.
            Assert.True(summary.Add(new MinMaxAvgPctStatistic(MMAPTypes.AvgO2Saturation, 95f)));
            Assert.True(summary.Add(new CounterStatistic(CounterTypes.ApneaCounter, 3)));
            Assert.True(summary.Add(new TimeAtStatistic(TimeAtTypes.TimeAtDesaturation88AndBelow, TimeSpan.FromMinutes(4))));
            Assert.Equal(95f, summary.GetStatistic(MMAPTypes.AvgO2Saturation));
            Assert.Equal(3, summary.GetStatistic(CounterTypes.ApneaCounter));
            Assert.Equal(TimeSpan.FromMinutes(4), summary.GetStatistic(TimeAtTypes.TimeAtDesaturation88AndBelow));
            Assert.Equal("95", summary.ToXml(new XmlDocument()).SelectSingleNode("AvgO2Saturation/@Value").Value);
        }

        [Fact]
        public void VentSeriesSummaryIsCopiedBySerialization()
        {
            DreamstationVentSeriesSummary summary = new DreamstationVentSeriesSummary(TherapyModes.ST) { AutomatedAirwayManagementOn = true };
            summary.SetStatistic(CounterTypes.ApneaCounter, 4);
            // CounterStatistic is passed as a known type so the serializer can write and read the
            // counter stored in the summary.
            DataContractSerializer serializer = new DataContractSerializer(typeof(DreamstationVentSeriesSummary), new[] { typeof(CounterStatistic) });
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.WriteObject(stream, summary);
                // Rewinding is needed before ReadObject, which reads from the stream's current
                // position.
                stream.Position = 0;
                // The copy must keep both a plain property and a stored statistic.
                DreamstationVentSeriesSummary copy = (DreamstationVentSeriesSummary)serializer.ReadObject(stream);
                Assert.True(copy.AutomatedAirwayManagementOn);
                Assert.Equal(4, copy.GetStatistic(CounterTypes.ApneaCounter));
            }
        }

        [Fact]
        public void EachSummaryReportsItsOwnType()
        {
            Assert.Equal(SessionSummaryTypes.SleepTrend, new SleepTrendSummary(TherapyModes.CPAP).SessionSummaryType());
            Assert.Equal(SessionSummaryTypes.SleepTrend2, new SleepTrendSummary2(TherapyModes.CPAP).SessionSummaryType());
            Assert.Equal(SessionSummaryTypes.SmartAutoTrend, new SmartAutoTrendSummary(TherapyModes.APAP).SessionSummaryType());
            Assert.Equal(SessionSummaryTypes.ClassicTrend, new ClassicTrendSummary(TherapyModes.CPAP).SessionSummaryType());
            Assert.Equal(SessionSummaryTypes.VentilatorTrend, new VentilatorTrendSummary(TherapyModes.ST).SessionSummaryType());
            Assert.Equal(SessionSummaryTypes.VentilatorTrend2, new VentilatorTrendSummary2(TherapyModes.ST).SessionSummaryType());
            Assert.Equal(SessionSummaryTypes.VentilatorTrend3, new VentilatorTrendSummary3(TherapyModes.ASV).SessionSummaryType());
            Assert.Equal(SessionSummaryTypes.Synchrony, new SynchronyTrendSummary(TherapyModes.ST).SessionSummaryType());
            Assert.Equal(SessionSummaryTypes.QSeries2009, new Q50SeriesSummary(TherapyModes.CPAP).SessionSummaryType());
            Assert.Equal(SessionSummaryTypes.QSeries2011B, new Q60AndTorchAutoSeriesSummary(TherapyModes.CPAP).SessionSummaryType());
            Assert.Equal(SessionSummaryTypes.CSeries, new YodaSummary(TherapyModes.CPAP).SessionSummaryType());
            Assert.Equal(SessionSummaryTypes.AutoSV4, new ASV4Summary(TherapyModes.ASV).SessionSummaryType());
            Assert.Equal(SessionSummaryTypes.Merlin, new MerlinSummary(TherapyModes.CPAP).SessionSummaryType());
            // Two different classes report Nirvana, so the summary type alone does not identify
            // the class.
            Assert.Equal(SessionSummaryTypes.Nirvana, new NirvanaSeriesSummary(TherapyModes.CPAP).SessionSummaryType());
            Assert.Equal(SessionSummaryTypes.Nirvana, new DreamstationAutoSVSeriesSummary(TherapyModes.ASV).SessionSummaryType());
            Assert.Equal(SessionSummaryTypes.Omnilab, new OmnilabSummary(TherapyModes.CPAP).SessionSummaryType());
            Assert.Equal(SessionSummaryTypes.Vent6, new DreamstationVentSeriesSummary(TherapyModes.ST).SessionSummaryType());
            Assert.Equal(SessionSummaryTypes.Oximetry, new OximetrySummary().SessionSummaryType());
        }

        /// <summary>
        /// Counts the statistics of one kind by walking the summary's non-generic enumerator to its
        /// end. The tests use it to show that setting a value twice leaves one entry.
        /// </summary>
        private static int Count(SessionSummary summary, StatisticType type)
        {
            int count = 0;
            IEnumerator statistics = summary.GetStatisticsEnumerator(type);
            while (statistics.MoveNext())
            {
                count++;
            }

            return count;
        }
    }
}
