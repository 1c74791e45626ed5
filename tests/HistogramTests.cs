/*
 * Checks pressure and oximetry histograms as session statistics. A histogram counts for the
 * session only once it holds buckets, and each per-level bucket answers lookups by counter type,
 * either as a number or as the counter object.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.Tests
{
    using System;
    using System.Xml;
    using Xunit;
    using Zentevik.Obtedex.TherapyDataContainers.Base;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.Histogram;

    public class HistogramTests
    {
        private static readonly DateTime Start = new DateTime(2026, 3, 1, 22, 0, 0);

        [Fact]
        public void PressureHistogramHoldsCountersPerPressure()
        {
            TherapySession session = new TherapySession(Start, DeviceDataSource.Eclipse);
            PressureHistogram histogram = new PressureHistogram(Start);
            session.AddStatistics(histogram);
            // An empty histogram added to the session does not make HasPressureHistogram true. It
            // turns true once buckets are added to the same instance, with no second AddStatistics
            // call.
            Assert.False(session.HasPressureHistogram);

            HistogramCountersAtPressure at8 = new HistogramCountersAtPressure(8, PressureType.cpap);
            at8.Add(new HistogramCounterStatistic(HistogramCounterTypes.ApneaCount, 2));
            HistogramCountersAtPressure at10 = new HistogramCountersAtPressure(10, PressureType.cpap);
            at10.Add(new HistogramCounterStatistic(HistogramCounterTypes.HypopneaCount, 5));
            histogram.Add(at8);
            histogram.Add(at10);

            Assert.True(session.HasPressureHistogram);
            Assert.Same(histogram, session.PressureHistogram);
            Assert.Equal(2, at8.FindInHistogram(HistogramCounterTypes.ApneaCount));
            // A counter type absent from the bucket gives -1 from FindInHistogram and null from
            // FindCounterInHistogram.
            Assert.Equal(-1, at8.FindInHistogram(HistogramCounterTypes.HypopneaCount));
            // StatValue is unsigned, hence 5u.
            Assert.Equal(5u, at10.FindCounterInHistogram(HistogramCounterTypes.HypopneaCount).StatValue);
            Assert.Null(at10.FindCounterInHistogram(HistogramCounterTypes.ApneaCount));
        }

        [Fact]
        public void OximetryHistogramHoldsCountersPerSaturationLevel()
        {
            TherapySession session = new TherapySession(Start, DeviceDataSource.Eclipse);
            OximetryHistogram histogram = new OximetryHistogram(Start);
            session.AddStatistics(histogram);
            // As with the pressure histogram, an empty histogram does not count yet.
            Assert.False(session.HasOximetryHistogram);

            HistogramCountersAtO2SaturationLevel at90 = new HistogramCountersAtO2SaturationLevel(90);
            at90.Add(new HistogramCounterStatistic(HistogramCounterTypes.SecondsAtMeasuredValue, 600));
            histogram.Add(at90);

            Assert.True(session.HasOximetryHistogram);
            Assert.Equal(600, at90.FindInHistogram(HistogramCounterTypes.SecondsAtMeasuredValue));
            Assert.Equal(-1, at90.FindInHistogram(HistogramCounterTypes.ApneaCount));
            Assert.Null(at90.FindCounterInHistogram(HistogramCounterTypes.ApneaCount));

            XmlNode xml = histogram.ToXml(new XmlDocument());
            Assert.Equal("SessionHistogram", xml.Name);
            // The XML is wrapped in a SessionHistogram element, with one child under
            // OximetryHistogram for the single level 90 added.
            Assert.Equal(1, xml.SelectNodes("OximetryHistogram/*").Count);
        }
    }
}
