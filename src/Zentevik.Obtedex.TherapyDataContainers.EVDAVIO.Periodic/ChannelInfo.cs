using System;
using System.Xml;
using Encore.Logger;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Periodic
{
	/// <summary>
	/// Stores the channel info abstract base class. Serializable for database storage.
	/// </summary>
	[Serializable]
	public abstract class ChannelInfo : IXmlDebug
	{
		/// <summary>
		/// Base constructor for this abstract class. Establishes the channel type and the min and max values
		/// of the range that this particular channel has.
		/// </summary>
		/// <param name="type">Channel type</param>
		/// <param name="min">Min of channel range (for relative compression)</param>
		/// <param name="max">Max of channel range (for relative compression)</param>
		public ChannelInfo(PeriodicChannelTypes type, long min, long max)
		{
			// All three fields are always overwritten here, so their initializer defaults
			// (Int64.MinValue, Int64.MaxValue, Invalid) are never seen after construction. Neither
			// here nor in the setters is there a check that min is not greater than max.
			channelType = type;
			minOfRange = min;
			maxOfRange = max;
		}

		/// <summary>
		/// Property to store and retrieve the largest real-world value that can exist in this channel.
		/// </summary>
		public Int64 MaxOfRange
		{
			get { return maxOfRange; }
			set { maxOfRange = value; }
		}
		private Int64 maxOfRange = Int64.MaxValue;

		/// <summary>
		/// Property to store and retrieve the smallest real-world value that can exist in this channel.
		/// </summary>
		public Int64 MinOfRange
		{
			get { return minOfRange; }
			set { minOfRange = value; }
		}

		private Int64 minOfRange = Int64.MinValue;

        /// <summary>
        /// Serializes an XML representation of this class.
        /// </summary>
        /// <param name="document">XmlDocument to use to initialize the new node.</param>
        /// <returns>Xml node containing representation of this class.</returns>
        public abstract XmlNode ToXml(XmlDocument document);
        
        /// <summary>
		/// Stores and Retrieves the channel type of this channel.
		/// </summary>
        public PeriodicChannelTypes ChannelType
        {
            get { return channelType; }
            set { channelType = value; }
        }
        
        private PeriodicChannelTypes channelType = PeriodicChannelTypes.Invalid;

        /// <summary>
        /// Gets this channel info's wavelet type
        /// </summary>
        public abstract PeriodWaveletTypes WaveletType { get; }
	}
}
