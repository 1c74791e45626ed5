using System;
using System.Xml;
using Encore.Logger;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Periodic
{
	/// <summary>
	/// Serializable container for a waveform channel
	/// </summary>
	[Serializable]
	public abstract class Channel : IXmlDebug
	{
        /// <summary>
        /// Gets the abstract, underived type of this channel
        /// </summary>
        public abstract PeriodWaveletTypes ChannelType { get; }

		/// <summary>
		/// Calculates and returns the total duration, inclusive of all active and inactive periods.
		/// </summary>
		/// <returns>TimeSpan object with total duration</returns>
		public abstract TimeSpan TotalDuration();

		/// <summary>
		/// Calculates and returns the total duration of the active periods only.
		/// </summary>
		/// <returns>TimeSpan object with active duration</returns>
		public abstract TimeSpan ActiveDuration();

		/// <summary>
		/// Uses the channel start time in order to calculate the TimeSpan object relative to the passed DateTime.
		/// This is most often used when determining the relative time offset from the waveform session start time.
		/// </summary>
		/// <param name="relativeToTime"></param>
		/// <returns></returns>
		public abstract TimeSpan ChannelRelativeToTime(DateTime relativeToTime);

        /// <summary>
        /// Serializes an XML representation of this class.
        /// </summary>
        /// <param name="document">XmlDocument to use to initialize the new node.</param>
        /// <returns>Xml node containing representation of this class.</returns>
        public abstract XmlNode ToXml(XmlDocument document);

        /// <summary>
        /// Standard Serializable constructor
        /// </summary>
		public Channel() { }

		#region Static methods
		//
		// Static Methods: Static methods used by all of the Wavelet channel subclasses, for doing
		//                 channel-level and wavelet-level calculations.

		/// <summary>
		/// Returns the amount of time between the wavelet and the session times; should not be negative
		/// </summary>
		/// <param name="wavelet">Wavelet for which the time difference is calculated</param>
		/// <param name="relativeToTime">Time which is assumed to be soon before the start of the wavelet</param>
		/// <returns>Amount of time that the wavelet start differs from the passed time</returns>
		/// <remarks>The time at which the wavelet starts could be earlier than the session start; if so, returns
		/// a negative TimeSpan</remarks>
		public static TimeSpan WaveletRelativeToTime(Wavelet wavelet, DateTime relativeToTime)
		{
			// The zero start value is always overwritten by the subtraction below.
			TimeSpan relativeTime = TimeSpan.Zero;

			// If this waveform start is before or equal to the passed time, that means the time passed
			// is after the start of the waveform.  We can still return a relative time even if the
			// passed time is on the inside of the wavelet (but returns a negative number).
			relativeTime = wavelet.Start - relativeToTime;

			// No clamping is applied. A wavelet starting at 10:00:05 against 10:00:00 gives +5 s;
			// the same times swapped give -5 s.
			return relativeTime;
		}

		#endregion
	}
}
