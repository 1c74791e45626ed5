/*
 * Checks the periodic and compressed channel containers. The tests cover how each one measures
 * total and active duration from its wavelets, how each writes its samples and range to XML, and
 * how a periodic wavelet is built from raw bytes read as signed or unsigned values. Each test
 * builds its objects fresh from the shared Start time, so no state passes between tests.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using Xunit;
    using Zentevik.Obtedex.TherapyDataContainers.Base;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Periodic;

    public class PeriodicChannelTests
    {
        /// <summary>
        /// Fixed reference time. Every wavelet start and every offset in these tests is placed
        /// relative to it.
        /// </summary>
        private static readonly DateTime Start = new DateTime(2026, 3, 1, 22, 0, 0);

        [Fact]
        public void PeriodicChannelMeasuresItsWaveletsAndWritesEverySample()
        {
            PeriodicChannel channel = new PeriodicChannel(new PeriodicChannelInfo(100, PeriodicChannelTypes.Flow, -100, 100));
            channel.Add(new PeriodicWavelet(Start.AddSeconds(5), new List<float> { 1.5f, -2f }));
            // The wavelet at Start is added after the later one, yet the XML below puts its
            // samples first, so output follows start time rather than the order of adding.
            channel.Add(new PeriodicWavelet(Start, new List<float> { 0f, 1f, 2f, 3f }));

            // Total runs from the earliest wavelet start to the end of the last one, and active
            // counts sample time alone. With these figures each sample lasts 100 ms: 4 plus 2
            // samples give 600 ms, and the second wavelet ends at 5 s + 200 ms = 5200 ms.
            Assert.Equal(TimeSpan.FromMilliseconds(5200), channel.TotalDuration());
            Assert.Equal(TimeSpan.FromMilliseconds(600), channel.ActiveDuration());
            // A time 30 s before the first wavelet gives a positive 30 s offset.
            Assert.Equal(TimeSpan.FromSeconds(30), channel.ChannelRelativeToTime(Start.AddSeconds(-30)));

            PatientTherapyDeviceData data = new PatientTherapyDeviceData(SourceCategories.Device, DeviceDataSource.Eclipse);
            // Key 7 becomes the SessionID attribute that the XPath below selects on.
            data.ChannelSets = new Dictionary<uint, List<Channel>> { { 7, new List<Channel> { channel } } };
            XmlNodeList samples = data.ToXml(new XmlDocument()).SelectNodes("PeriodicData/TherapySessionPeriodicData[@SessionID='7']/PeriodicChannel/PeriodicWavelet/Data");
            // Samples are written space-separated, with 1.5 and -2 kept in their shortest form.
            Assert.Equal("0 1 2 3", samples[0].InnerText);
            Assert.Equal("1.5 -2", samples[1].InnerText);
        }

        [Fact]
        public void CompressedChannelMeasuresWaveletDurationsAndKeepsItsRange()
        {
            CompressedChannelInfo info = new CompressedChannelInfo(PeriodicChannelTypes.Flow, 100, -100);
            CompressedChannel channel = new CompressedChannel(info);
            channel.Add(new CompressedWavelet(Start, TimeSpan.FromSeconds(30), 12));
            channel.Add(new CompressedWavelet(Start.AddSeconds(60), TimeSpan.FromSeconds(10), 200));

            // Total runs from Start to the end of the wavelet at 60 s, so 60 + 10 = 70 s. Active
            // sums the wavelet durations, so 30 + 10 = 40 s.
            Assert.Equal(TimeSpan.FromSeconds(70), channel.TotalDuration());
            Assert.Equal(TimeSpan.FromSeconds(40), channel.ActiveDuration());
            // The info constructor takes the upper bound before the lower one, so 100, -100 gives
            // a maximum of 100 and a minimum of -100.
            Assert.Equal(-100, info.MinOfRange);
            Assert.Equal(100, info.MaxOfRange);
            Assert.Equal("-100", channel.ToXml(new XmlDocument()).SelectSingleNode("CompressedChannelInfo/@MinRange").Value);
        }

        [Fact]
        public void EmptyChannelsHaveNoDuration()
        {
            PeriodicChannel periodic = new PeriodicChannel(new PeriodicChannelInfo(100, PeriodicChannelTypes.Flow, -100, 100));
            CompressedChannel compressed = new CompressedChannel(new CompressedChannelInfo(PeriodicChannelTypes.Flow, 100, -100));

            // Without wavelets, both measures give zero rather than throwing.
            Assert.Equal(TimeSpan.Zero, periodic.TotalDuration());
            Assert.Equal(TimeSpan.Zero, periodic.ActiveDuration());
            Assert.Equal(TimeSpan.Zero, compressed.TotalDuration());
            Assert.Equal(TimeSpan.Zero, compressed.ActiveDuration());
        }

        [Fact]
        public void WaveletsFromBytesReadSignedOrUnsignedValues()
        {
            List<byte> bytes = new List<byte> { 0x80, 0xFF, 0x7F, 0x00 };

            // Signed reading treats each byte as two's complement, so 0x80 is -128 and 0xFF is -1.
            // Unsigned reading keeps them as 128 and 255.
            Assert.Equal(new List<float> { -128, -1, 127, 0 }, new PeriodicWavelet(Start, bytes, true).PeriodicData);
            Assert.Equal(new List<float> { 128, 255, 127, 0 }, new PeriodicWavelet(Start, bytes, false).PeriodicData);

            // Offset 1 and count 2 take the second and third bytes, 0xFF and 0x7F.
            PeriodicWavelet slice = new PeriodicWavelet(Start, bytes, 1, 2, true);
            Assert.Equal(new List<float> { -1, 127 }, slice.PeriodicData);

            // AddData appends. A byte list read unsigned turns 0xFE into 254, and a float list is
            // added as given.
            slice.AddData(new List<byte> { 0xFE }, false);
            slice.AddData(new List<float> { 0.5f });
            Assert.Equal(new List<float> { -1, 127, 254, 0.5f }, slice.PeriodicData);
        }
    }
}
