/*
 * Tests the session collection and the download object that holds it. The tests cover sorting by
 * start, lookup by index and by session ID, the date range derived from the sessions, and refusal
 * of duplicate starts. They also cover the source checks and the model number clean-up on the
 * download. The download's StartRange and EndRange are expected to match the range of its assigned
 * Sessions, and to be DateTime.MinValue when there are none.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.Tests
{
    using System;
    using Xunit;
    using Zentevik.Obtedex.TherapyDataContainers.Base;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO;
    using Zentevik.Obtedex.TherapyDataContainers.Exception;

    public class TherapySessionsTests
    {
        private static readonly DateTime Start = new DateTime(2026, 3, 1, 22, 0, 0);

        [Fact]
        public void SessionsComeBackSortedAndAreFoundBySessionID()
        {
            TherapySession late = new TherapySession(Start.AddDays(1), DeviceDataSource.Eclipse) { Duration = TimeSpan.FromHours(6) };
            TherapySession early = new TherapySession(Start, DeviceDataSource.Eclipse) { Duration = TimeSpan.FromHours(7) };
            TherapySessions sessions = new TherapySessions(InteractionTypes.Download);
            sessions.Add(late);
            // The late session is added first, yet indexing returns both in start order.
            sessions.Add(early);
            PatientTherapyDeviceData data = new PatientTherapyDeviceData(SourceCategories.Device, DeviceDataSource.Eclipse);
            data.Sessions = sessions;

            Assert.Same(early, sessions[0]);
            Assert.Same(late, sessions[1]);
            // An out-of-range index, high or negative, gives null instead of throwing.
            Assert.Null(sessions[2]);
            Assert.Null(sessions[-1]);
            Assert.Equal(Start, sessions.StartDate);
            // The end is the latest start plus that session's duration: one day after Start, plus
            // 6 hours.
            Assert.Equal(Start.AddDays(1).AddHours(6), sessions.EndDate);
            Assert.Equal(Start, data.StartRange);
            Assert.Equal(Start.AddDays(1).AddHours(6), data.EndRange);
            Assert.Equal(1772402400u, early.SessionID);
            // The two expected IDs differ by 86400, the number of seconds between two starts one
            // day apart.
            Assert.Same(late, data.FindSession(1772488800u));
            Assert.Null(data.FindSession(1u));
            // A download with no sessions assigned gives null rather than failing.
            Assert.Null(new PatientTherapyDeviceData(SourceCategories.Device, DeviceDataSource.Eclipse).FindSession(1u));

            sessions.RemoveAt(0);
            Assert.Same(late, sessions[0]);
            Assert.Equal(1, sessions.Count);
        }

        [Fact]
        public void SessionWithTheSameStartIsRefused()
        {
            TherapySessions sessions = new TherapySessions(InteractionTypes.Download);
            sessions.Add(new TherapySession(Start));

            // A second session with an equal start throws and leaves the collection unchanged.
            Assert.Throws<TherapyDeviceDataException>(() => sessions.Add(new TherapySession(Start)));
            Assert.Equal(1, sessions.Count);
        }

        [Fact]
        public void EmptyDownloadHasNoRange()
        {
            PatientTherapyDeviceData data = new PatientTherapyDeviceData(SourceCategories.Device, DeviceDataSource.Eclipse);
            data.Sessions = new TherapySessions(InteractionTypes.Download);

            Assert.Equal(DateTime.MinValue, data.StartRange);
            Assert.Equal(DateTime.MinValue, data.EndRange);
            Assert.Equal(DateTime.MinValue, data.Sessions.StartDate);
        }

        [Fact]
        public void SourceIsAbleOnlyWhenSourceCategoryAndTransportAreSet()
        {
            PatientTherapyDeviceData data = new PatientTherapyDeviceData(SourceCategories.Device, DeviceDataSource.Eclipse);
            // With the category and source set but no transport, the source is not yet able. The
            // category must not be None and the source must not be Unknown either.
            Assert.False(data.IsSourceAble());

            data.TransportSource = TransportTypes.Modem;
            Assert.True(data.IsSourceAble());

            data.DataSourceCategory = SourceCategories.None;
            Assert.False(data.IsSourceAble());

            data.DataSourceCategory = SourceCategories.Device;
            data.DataSource = DeviceDataSource.Unknown;
            Assert.False(data.IsSourceAble());
        }

        [Fact]
        public void FormatTypeFollowsTheDataSource()
        {
            // The format is derived from the data source given to the constructor.
            Assert.Equal(FormatTypes.Legacy, new PatientTherapyDeviceData(SourceCategories.Device, DeviceDataSource.BiPAPST).FormatType);
            Assert.Equal(FormatTypes.EVDAVIO, new PatientTherapyDeviceData(SourceCategories.Device, DeviceDataSource.Omnilab).FormatType);
            Assert.Equal(FormatTypes.Unknown, new PatientTherapyDeviceData(SourceCategories.Device, DeviceDataSource.Unknown).FormatType);
        }

        [Fact]
        public void ModelNumberDropsLeadingZeros()
        {
            PatientTherapyDeviceData data = new PatientTherapyDeviceData(SourceCategories.Device, DeviceDataSource.Eclipse);
            data.ModelNumber = "000450";

            // The setter strips leading zeros from the stored value.
            Assert.Equal("450", data.ModelNumber);
        }
    }
}
