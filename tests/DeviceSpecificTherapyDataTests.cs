/*
 * Checks that each device-specific therapy data type, once assigned to a TherapySession, drives
 * the session's HasDetailData. It also checks that the type is written into the session XML with
 * its own Type name. The Type strings do not always match the class names; for example,
 * YodaTherapyData is written as CSeriesSpecificTherapyData.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.Tests
{
    using System;
    using System.Xml;
    using Xunit;
    using Zentevik.Obtedex.TherapyDataContainers.Base;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.DeviseSpecificTherapySession;

    public class DeviceSpecificTherapyDataTests
    {
        /// <summary>
        /// Each row holds the source for the session, a factory that sets
        /// ContainsSuperComplianceDetailsContent from its argument, and the Type attribute the XML
        /// must carry.
        /// </summary>
        public static TheoryData<DeviceDataSource, Func<bool, DeviceSpecificTherapyData>, string> Kinds =
            new TheoryData<DeviceDataSource, Func<bool, DeviceSpecificTherapyData>, string>
            {
                { DeviceDataSource.HealthKit2009, flag => new Q50SeriesTherapyData { ContainsSuperComplianceDetailsContent = flag }, "Q50SeriesTherapyData" },
                { DeviceDataSource.HealthKit2011, flag => new Q60SeriesTorchAutoAndEncoreConnectTherapyData { ContainsSuperComplianceDetailsContent = flag }, "Q60AndTorchAutoSeriesTherapyData" },
                { DeviceDataSource.HealthKitCSeries, flag => new YodaTherapyData { ContainsSuperComplianceDetailsContent = flag }, "CSeriesSpecificTherapyData" },
                { DeviceDataSource.EncoreAutoSV4, flag => new AutoSV4TherapyData { ContainsSuperComplianceDetailsContent = flag }, "AutoSV4SpecificTherapyData" },
                { DeviceDataSource.Legend, flag => new MerlinTherapyData { ContainsSuperComplianceDetailsContent = flag }, "MerlinSpecificTherapyData" },
                { DeviceDataSource.Encore, flag => new NirvanaTherapyData { ContainsSuperComplianceDetailsContent = flag }, "NirvanaTherapyData" },
                { DeviceDataSource.Omnilab, flag => new OmnilabTherapyData { ContainsSuperComplianceDetailsContent = flag }, "OmnilabSpecificTherapyData" },
                { DeviceDataSource.EaseAwake, flag => new DreamstationVentTherapyData { ContainsSuperComplianceDetailsContent = flag }, "VentFC6SpecificTherapyData" },
            };

        [Theory]
        [MemberData(nameof(Kinds))]
        public void SessionDetailDataFollowsTheDeviceSpecificData(DeviceDataSource source, Func<bool, DeviceSpecificTherapyData> make, string type)
        {
            TherapySession session = new TherapySession(new DateTime(2026, 3, 1, 22, 0, 0), source);
            // HasDetailData follows the flag of whichever data object is currently assigned, so
            // replacing it with one built from true flips the result on the same session.
            session.DeviceSpecificTherapySessionData = make(false);
            Assert.False(session.HasDetailData);

            session.DeviceSpecificTherapySessionData = make(true);
            Assert.True(session.HasDetailData);
            XmlNode node = session.ToXml(new XmlDocument()).SelectSingleNode("DeviceSpecificTherapySession");
            Assert.Equal(type, node.Attributes["Type"].Value);
            // Booleans are written in lowercase, in a Value attribute of a child element named
            // after the property.
            Assert.Equal("true", node.SelectSingleNode("ContainsSuperComplianceDetailsContent/@Value").Value);
        }

        [Fact]
        public void DreamstationAutoSVDataWritesItsFlags()
        {
            // Only FlowSensorErrorAtSessionEnd is set, so the compliance flag keeps its default of
            // false.
            DreamstationAutoSVTherapyData autoSV = new DreamstationAutoSVTherapyData { FlowSensorErrorAtSessionEnd = true };

            XmlNode node = autoSV.ToXml(new XmlDocument());
            // ToXml on the data itself returns the DeviceSpecificTherapySession element, the same
            // element a session nests under its own node.
            Assert.Equal("DeviceSpecificTherapySession", node.Name);
            Assert.Equal("false", node.SelectSingleNode("ContainsSuperComplianceDetailsContent/@Value").Value);
            Assert.Equal("true", node.SelectSingleNode("FlowSensorErrorAtSessionEnd/@Value").Value);
        }
    }
}
