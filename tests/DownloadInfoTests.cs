/*
 * Builds one complete download and checks that DownloadInfo.ToXml reaches every part. The download
 * holds a session with an event, a trend summary, a pressure histogram and a periodic flow
 * channel, plus questionnaire answers and a device diagnostic. The containers are linked in order:
 * the session goes into TherapySessions, then the sessions and channel sets into
 * PatientTherapyDeviceData, then that data with the questionnaires into DownloadInfo, which
 * receives its diagnostics last.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using Xunit;
    using Zentevik.Obtedex.TherapyDataContainers.Base;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Events;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Periodic;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.Histogram;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.SessionSummary;

    public class DownloadInfoTests
    {
        [Fact]
        public void ToXmlHoldsTheWholeDownload()
        {
            DateTime start = new DateTime(2026, 3, 1, 22, 0, 0);
            TherapySession session = new TherapySession(start, DeviceDataSource.Eclipse);
            session.TherapyMode = TherapyModes.CPAP;
            session.Duration = TimeSpan.FromHours(7);
            // An apnea event at 42 minutes; the XML check further down looks only at its Type.
            session.AddEvent(DeviceEvent.GetInstance((int)DeviceEventCategory.Therapy, (int)TherapyEventType.Apnea, TimeSpan.FromMinutes(42), 1));
            SleepTrendSummary summary = new SleepTrendSummary(TherapyModes.CPAP);
            // LastCPAPpressure is what the summary XML reports as CPAPSetting, checked further
            // down.
            summary.LastCPAPpressure = 9.5f;
            session.AddStatistics(summary);
            PressureHistogram histogram = new PressureHistogram(start);
            HistogramCountersAtPressure counters = new HistogramCountersAtPressure(10, PressureType.cpap);
            counters.Add(new HistogramCounterStatistic(HistogramCounterTypes.ApneaCount, 3));
            histogram.Add(counters);
            session.AddStatistics(histogram);
            TherapySessions sessions = new TherapySessions(InteractionTypes.Download);
            sessions.Add(session);
            PeriodicChannel channel = new PeriodicChannel(new PeriodicChannelInfo(200, PeriodicChannelTypes.Flow, -100, 100));
            channel.Add(new PeriodicWavelet(start, new List<float> { 0f, 12.5f, -20f }));
            PatientTherapyDeviceData data = new PatientTherapyDeviceData(SourceCategories.Device, DeviceDataSource.Eclipse);
            data.Sessions = sessions;
            // Channel sets are keyed by SessionID, which is how the periodic data is found again
            // under the matching TherapySessionPeriodicData element.
            data.ChannelSets = new Dictionary<uint, List<Channel>> { { session.SessionID, new List<Channel> { channel } } };
            QuestionnairesData questionnaires = new QuestionnairesData();
            questionnaires.Answers.Add("Do you feel rested?", "Yes");
            DownloadInfo download = new DownloadInfo(data, questionnaires);
            download.DeviceDiagnostics = new List<DeviceDiagnostic> { new DeviceDiagnostic("BlowerHours", "1342") };

            XmlDocument document = new XmlDocument();
            XmlNode xml = download.ToXml(document);

            XmlNode device = xml.SelectSingleNode("PatientTherapyDeviceData");
            Assert.Equal("2026-03-01T22:00:00", device.Attributes["StartDate"].Value);
            // StartDate is the session start, and EndDate is the start plus the seven-hour
            // Duration, which runs past midnight into the next day. Both are written without a
            // time-zone suffix.
            Assert.Equal("2026-03-02T05:00:00", device.Attributes["EndDate"].Value);
            XmlNode sessionNode = device.SelectSingleNode("TherapySessions/TherapySession");
            // The expected ID equals the number of seconds from 1970 to the session start, the
            // same count DateTimeToCtimeStructure gives for that time.
            Assert.Equal("1772402400", sessionNode.Attributes["SessionID"].Value);
            Assert.Equal("Apnea", sessionNode.SelectSingleNode("EventLog/TherapyEvent/@Type").Value);
            Assert.Equal("9.5", sessionNode.SelectSingleNode("TherapyDeviceSummary/CPAPSetting/@Value").Value);
            // Counters are located by the PressureValue attribute, 10 here, and each counter is an
            // element named after its counter type.
            Assert.Equal("3", sessionNode.SelectSingleNode("SessionHistogram/PressureHistogram/CountersAtPressure[@PressureValue='10']/ApneaCount/@Value").Value);
            XmlNode periodic = device.SelectSingleNode("PeriodicData/TherapySessionPeriodicData[@SessionID='1772402400']");
            // Samples are joined by single spaces and 12.5 keeps its decimal point, the same form
            // XMLUtility.ToXmlData produces for this list.
            Assert.Equal("0 12.5 -20", periodic.SelectSingleNode("PeriodicChannel/PeriodicWavelet/Data").InnerText);
            Assert.Equal("Yes", xml.SelectSingleNode("Questionnaires/Questionnaire[@Question='Do you feel rested?']/@Answer").Value);
            // Questionnaires and DeviceDiagnostics are direct children of the download element,
            // not of PatientTherapyDeviceData.
            Assert.Equal("1342", xml.SelectSingleNode("DeviceDiagnostics/DeviceDiagnostic[@Name='BlowerHours']/@Value").Value);
        }
    }
}
