/*
 * Builds one download in memory and prints it to the console as indented debug XML. It fills a
 * CPAP session with three events, a trend summary and a pressure histogram, and a bilevel session
 * starting one day later. Both sessions go into one TherapySessions collection, and a flow channel
 * is keyed to the first session's ID. The device data and the questionnaire answers are wrapped in
 * a DownloadInfo, whose ToXml result becomes the document root.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.Example
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using Zentevik.Obtedex.TherapyDataContainers.Base;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Events;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Periodic;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.Histogram;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.SessionSummary;

    /// <summary>
    /// Builds one device download as a parser would and prints it as debug XML.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Entry point of the example.
        /// </summary>
        public static void Main()
        {
            // Both session start times and the flow wavelet's start are derived from this one
            // value.
            DateTime firstStart = new DateTime(2026, 3, 1, 22, 0, 0);
            TherapySession cpapSession = new TherapySession(firstStart, DeviceDataSource.Eclipse);
            cpapSession.TherapyMode = TherapyModes.CPAP;
            cpapSession.Duration = TimeSpan.FromHours(7);
            // GetInstance takes plain ints, so the category and type enums are cast. The later two
            // calls pass one more value after the time span.
            cpapSession.AddEvent(DeviceEvent.GetInstance((int)DeviceEventCategory.StateChange, (int)StateChangeEventType.BlowerOn, TimeSpan.Zero));
            cpapSession.AddEvent(DeviceEvent.GetInstance((int)DeviceEventCategory.Therapy, (int)TherapyEventType.Apnea, TimeSpan.FromMinutes(42), 1));
            cpapSession.AddEvent(DeviceEvent.GetInstance((int)DeviceEventCategory.Flow, (int)FlowEventType.TotalLeak, TimeSpan.FromMinutes(60), 24.5f));

            SleepTrendSummary summary = new SleepTrendSummary(TherapyModes.CPAP);
            summary.LastCPAPpressure = 9.5f;
            summary.ApneaIndex = 1.2f;
            summary.SecondsApnea = TimeSpan.FromSeconds(95);
            cpapSession.AddStatistics(summary);

            PressureHistogram histogram = new PressureHistogram(firstStart);
            // The counters at pressure 10 get an apnea count of 3 before the histogram is attached
            // to the session.
            HistogramCountersAtPressure countersAt10 = new HistogramCountersAtPressure(10, PressureType.cpap);
            countersAt10.Add(new HistogramCounterStatistic(HistogramCounterTypes.ApneaCount, 3));
            histogram.Add(countersAt10);
            cpapSession.AddStatistics(histogram);

            // This session starts firstStart.AddDays(1), with a different data source and mode
            // from the first session.
            TherapySession bilevelSession = new TherapySession(firstStart.AddDays(1), DeviceDataSource.BiPAPS);
            bilevelSession.TherapyMode = TherapyModes.BIPAPS;
            bilevelSession.Duration = TimeSpan.FromHours(6);
            bilevelSession.AddEvent(DeviceEvent.GetInstance((int)DeviceEventCategory.PressureChange, (int)PressureChangeEventType.IPAP, TimeSpan.FromMinutes(5), 14f));

            TherapySessions sessions = new TherapySessions(InteractionTypes.Download);
            sessions.Add(cpapSession);
            sessions.Add(bilevelSession);

            PeriodicChannel flow = new PeriodicChannel(new PeriodicChannelInfo(200, PeriodicChannelTypes.Flow, -100, 100));
            // Six samples, starting at the same time as the first session.
            flow.Add(new PeriodicWavelet(firstStart, new List<float> { 0f, 12.5f, 30f, 12.5f, 0f, -20f }));

            PatientTherapyDeviceData deviceData = new PatientTherapyDeviceData(SourceCategories.Device, DeviceDataSource.Eclipse);
            deviceData.SerialNumber = "P1234567";
            deviceData.ModelNumber = "00450";
            deviceData.TransportSource = TransportTypes.Modem;
            deviceData.Sessions = sessions;
            // The key is cpapSession.SessionID, so the flow channel belongs to the first session
            // only. The bilevel session has no channel entry.
            deviceData.ChannelSets = new Dictionary<uint, List<Channel>> { { cpapSession.SessionID, new List<Channel> { flow } } };

            QuestionnairesData questionnaires = new QuestionnairesData();
            // Answers is a Dictionary, so adding the same question a second time throws
            // ArgumentException.
            questionnaires.Answers.Add("Do you feel rested?", "Yes");

            DownloadInfo download = new DownloadInfo(deviceData, questionnaires);
            download.PatientId = 17;
            download.DeviceDiagnostics = new List<DeviceDiagnostic> { new DeviceDiagnostic("BlowerHours", "1342") };

            XmlDocument document = new XmlDocument();
            // The node is created by this document, so it can be appended here as the single root
            // element.
            document.AppendChild(download.ToXml(document));
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            // CloseOutput keeps its default of false, so disposing the writer flushes it but
            // leaves Console.Out open.
            using (XmlWriter writer = XmlWriter.Create(Console.Out, settings))
            {
                document.Save(writer);
            }

            // Ends the console line after the last element, since the XML writer leaves the output
            // without a final newline.
            Console.WriteLine();
        }
    }
}
