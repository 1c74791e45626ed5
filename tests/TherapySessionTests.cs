/*
 * Tests how a therapy session derives its state: the summary type from its data source, the mode
 * flags from its therapy mode and variant, and whether it has detail data. It also covers how the
 * event log moves the last event time and how connection spans are found by time. Several checks
 * depend on the order of calls, such as setting DataSource after construction or adding events
 * before adjusting the last event time.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.Tests
{
    using System;
    using Xunit;
    using Zentevik.Obtedex.TherapyDataContainers.Base;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Events;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.Histogram;

    public class TherapySessionTests
    {
        private static readonly DateTime Start = new DateTime(2026, 3, 1, 22, 0, 0);

        [Theory]
        [InlineData(DeviceDataSource.SmartAuto, SessionSummaryTypes.SmartAutoTrend)]
        [InlineData(DeviceDataSource.AutoSetForHer, SessionSummaryTypes.VentilatorTrend)]
        [InlineData(DeviceDataSource.Eclipse, SessionSummaryTypes.SleepTrend)]
        [InlineData(DeviceDataSource.HealthKit3, SessionSummaryTypes.SleepTrend2)]
        [InlineData(DeviceDataSource.CPAP, SessionSummaryTypes.ClassicTrend)]
        [InlineData(DeviceDataSource.AutoSetAVAuto, SessionSummaryTypes.SleepTrend3)]
        [InlineData(DeviceDataSource.AutoSetS8, SessionSummaryTypes.VentilatorTrend2)]
        [InlineData(DeviceDataSource.AutoSetT, SessionSummaryTypes.VentilatorTrend3)]
        [InlineData(DeviceDataSource.HealthKit2, SessionSummaryTypes.Synchrony)]
        [InlineData(DeviceDataSource.HealthKit2009, SessionSummaryTypes.QSeries2009)]
        [InlineData(DeviceDataSource.HealthKit2011, SessionSummaryTypes.QSeries2011B)]
        [InlineData(DeviceDataSource.HealthKit4, SessionSummaryTypes.CSeries)]
        [InlineData(DeviceDataSource.EncoreAutoSet, SessionSummaryTypes.AutoSV4)]
        [InlineData(DeviceDataSource.EncoreLegend, SessionSummaryTypes.Merlin)]
        [InlineData(DeviceDataSource.Smartphone, SessionSummaryTypes.Nirvana)]
        [InlineData(DeviceDataSource.EaseAwake, SessionSummaryTypes.Vent6)]
        [InlineData(DeviceDataSource.Omnilab, SessionSummaryTypes.Omnilab)]
        [InlineData(DeviceDataSource.Unknown, SessionSummaryTypes.None)]
        public void DataSourceGivesTheSummaryType(DeviceDataSource source, SessionSummaryTypes expected)
        {
            // The summary type follows the data source whether it is given to the constructor or
            // changed later, so the setter re-derives it. An unknown source gives None.
            Assert.Equal(expected, new TherapySession(Start, source).TherapyDeviceSummaryType);

            TherapySession later = new TherapySession(Start, DeviceDataSource.Eclipse);
            later.DataSource = source;
            Assert.Equal(expected, later.TherapyDeviceSummaryType);
        }

        [Fact]
        public void TherapyModeClassifiesTheSession()
        {
            TherapySession session = new TherapySession(Start);
            // A session built without a source or mode reports none of the mode flags.
            Assert.False(session.IsSessionCPaPMode || session.IsSessionBiLevelMode || session.IsSessionAutoMode || session.IsSessionASVMode);

            session.TherapyMode = TherapyModes.APAP;
            // APAP counts as both CPAP and auto, while BIPAPAutoSV below counts as bilevel, auto
            // and ASV but not CPAP.
            Assert.True(session.IsSessionCPaPMode && session.IsSessionAutoMode);
            Assert.False(session.IsSessionBiLevelMode || session.IsSessionASVMode);

            session.TherapyMode = TherapyModes.BIPAPAutoSV;
            Assert.True(session.IsSessionBiLevelMode && session.IsSessionAutoMode && session.IsSessionASVMode);
            Assert.False(session.IsSessionCPaPMode);

            session.TherapyMode = TherapyModes.CPAP;
            Assert.False(session.IsSessionAutoMode);
            // The variant flag alone turns a plain CPAP session into an auto one.
            session.TherapyModeVariant = TherapyModeVariantFlags.AutoVariant;
            Assert.True(session.IsSessionAutoMode);
        }

        [Fact]
        public void DetailDataComesFromHistogramOrVentilatorEvents()
        {
            TherapySession sleepTrend = new TherapySession(Start, DeviceDataSource.Eclipse);
            PressureHistogram histogram = new PressureHistogram(Start);
            histogram.Add(new HistogramCountersAtPressure(8, PressureType.cpap));
            // For a sleep-trend source, a pressure histogram with one entry is enough for detail
            // data.
            sleepTrend.AddStatistics(histogram);
            Assert.True(sleepTrend.HasDetailData);

            TherapySession ventilator = new TherapySession(Start, DeviceDataSource.AutoSetForHer);
            // For a ventilator-trend source, a state change does not count as detail data, while
            // the therapy event added next does.
            ventilator.AddEvent(new StateChangeEvent(StateChangeEventType.BlowerOn, TimeSpan.Zero));
            Assert.False(ventilator.HasDetailData);
            ventilator.AddEvent(new TherapyEvent(TherapyEventType.Apnea, TimeSpan.FromMinutes(3)));
            Assert.True(ventilator.HasDetailData);
        }

        [Fact]
        public void EventLogMovesLastEventTimeForAllButTherapyEvents()
        {
            TherapySession session = new TherapySession(Start);
            session.AddEvent(new FlowEvent(FlowEventType.TotalLeak, TimeSpan.FromSeconds(40), 20f));
            // Only the flow event moves LastEventRelativeTime, to 40 s. The therapy event is
            // logged without moving it, and AddWithoutAdjustingRelativeTime skips the update.
            session.AddEvent(new TherapyEvent(TherapyEventType.Apnea, TimeSpan.FromSeconds(90)));
            session.AddWithoutAdjustingRelativeTime(new StateChangeEvent(StateChangeEventType.RampStart, TimeSpan.FromSeconds(120)));
            Assert.Equal(3, session.EventLog.Count);
            Assert.Equal(TimeSpan.FromSeconds(40), session.LastEventRelativeTime);

            // Each adjustment adds to the current value: 40 s + 2 min + 5 s + 1 s = 166 s.
            session.AdjustLastEventTimeByMinutes(2);
            session.AdjustLastEventTimeBySeconds(5);
            session.AdjustLastEventTime(TimeSpan.FromSeconds(1));
            Assert.Equal(TimeSpan.FromSeconds(166), session.LastEventRelativeTime);
        }

        [Fact]
        public void FindConnectionLooksInsideEachConnectionSpan()
        {
            TherapySession session = new TherapySession(Start);
            session.StartConnection(Start.AddMinutes(10));
            // The connection opens 10 minutes after Start and lasts 30 minutes, covering minute 10
            // up to minute 40.
            session.EndConnection(TimeSpan.FromMinutes(30));

            Assert.Equal(Start.AddMinutes(10), session.FindConnection(Start.AddMinutes(10)).ConnectionStart);
            Assert.NotNull(session.FindConnection(Start.AddMinutes(39)));
            // The start is inclusive and the end exclusive: minute 39 is found, but minutes 40 and
            // 9 are not.
            Assert.Null(session.FindConnection(Start.AddMinutes(40)));
            Assert.Null(session.FindConnection(Start.AddMinutes(9)));
        }
    }
}
