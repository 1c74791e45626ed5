using System;
using System.Xml;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Periodic
{
	/// <summary>
	/// Holds relative compression information for a particular channel, in this instance a channel which uses
	/// relative compression to compress the values down to just 0-255 (single byte) range.
	/// </summary>
	[Serializable]
	public class CompressedChannelInfo : ChannelInfo
	{
		/// <summary>
		/// Constructor for the object.  Defaults to a 0-255 range, which is the only possible range for a compressed
		/// channel.
		/// </summary>
		/// <param name="type">Channel definition enumeration</param>
		/// <param name="max">Max range value for the passed channel type in real-world values</param>
		/// <param name="min">Min range value for the passed channel type in real-world values</param>
		public CompressedChannelInfo(PeriodicChannelTypes type, Int64 max, Int64 min)
			: base(type, min, max)
		{
		}

        /// <summary>
        /// Gets the wavelet type of the wavelet output from this channel info object
        /// </summary>
        public override PeriodWaveletTypes WaveletType
        {
            // Always CompressedPeriodic, whatever the channel type.
            get { return PeriodWaveletTypes.CompressedPeriodic; }
        }

        /// <summary>
        /// Serializes an XML representation of this class.
        /// </summary>
        /// <param name="document">XmlDocument to use to initialize the new node.</param>
        /// <returns>Xml node containing representation of this class.</returns>
        public override XmlNode ToXml(XmlDocument document)
        {
            // Output holds ChannelType, MinRange, MaxRange and WaveletType; the 0-255 compressed
            // sample range itself is not written.
            XmlElement el = document.CreateElement("CompressedChannelInfo");
            el.SetAttribute("ChannelType", this.ChannelType.ToString());
            // MinOfRange comes from the constructor's min argument, the third parameter, because
            // max comes before min in that signature.
            el.SetAttribute("MinRange", this.MinOfRange.ToString());
            el.SetAttribute("MaxRange", this.MaxOfRange.ToString());
            el.SetAttribute("WaveletType", this.WaveletType.ToString());
            return el;
        }
    }
}
