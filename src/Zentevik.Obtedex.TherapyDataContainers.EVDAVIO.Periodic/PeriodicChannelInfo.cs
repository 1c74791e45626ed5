using System;
using System.Xml;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Periodic
{
	/// <summary>
	/// Periodic channel information encapsulation. Used to store period (interval in milliseconds), plus min and
	/// max value of the data points (real-world min and max values)
	/// </summary>
	[Serializable]
	public class PeriodicChannelInfo : ChannelInfo
	{
		/// <summary>
		/// Constructor for the class. Needs the period, type, min, and max to be passed into it.
		/// </summary>
		/// <param name="period">Period between datapoints in this channel</param>
		/// <param name="type">Type of periodic channel being created (field to be removed from this class)</param>
		/// <param name="min">Mininimum value of the channel, in real-world values</param>
		/// <param name="max">Maximum value of the channel, in real-world values</param>
        public PeriodicChannelInfo(uint period, PeriodicChannelTypes type, Int64 min, Int64 max)
			: base(type, min, max)
		{
			// The period is in milliseconds between data points. PeriodicChannel multiplies it by
			// each wavelet's point count to get durations, so 0 makes all durations zero.
			periodInMilliSeconds = period;
		}

        /// <summary>
        /// Gets the wavelet type of the wavelet used for output.
        /// </summary>
        public override PeriodWaveletTypes WaveletType
        {
            // This is fixed to Periodic for this class, whatever ChannelType holds.
            get { return PeriodWaveletTypes.Periodic; }
        }
        
        /// <summary>
		/// Property to store and retrieve the amount of milliseconds between datapoints in this
		/// channel.
		/// </summary>
        public uint PeriodInMilliseconds
        {
			get { return periodInMilliSeconds; }
            set { periodInMilliSeconds = value; }
        }

		/// <summary>
		/// The constructor always overwrites this default; 0 is only possible if passed in or set
		/// later.
		/// </summary>
		private uint periodInMilliSeconds = 0x0;

        /// <summary>
        /// Serializes an XML representation of this class.
        /// </summary>
        /// <param name="document">XmlDocument to use to initialize the new node.</param>
        /// <returns>Xml node containing representation of this class.</returns>
        public override XmlNode ToXml(XmlDocument document)
        {
            XmlElement el = document.CreateElement("PeriodicChannelInfo");
            el.SetAttribute("ChannelType", this.ChannelType.ToString());
            el.SetAttribute("MinRange", this.MinOfRange.ToString());
            el.SetAttribute("MaxRange", this.MaxOfRange.ToString());
            el.SetAttribute("WaveletType", this.WaveletType.ToString());
            // The period is written as a plain unsigned integer count of milliseconds.
            el.SetAttribute("PeriodInMillisec", this.PeriodInMilliseconds.ToString());
            return el;
        }
    }
}
