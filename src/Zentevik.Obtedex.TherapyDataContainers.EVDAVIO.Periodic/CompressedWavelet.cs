using System;
using System.Xml;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Periodic
{
	/// <summary>
	/// Represents a wavelet where the data in the wavelet has been compressed by using relative compression
	/// methods in order to get the data into a range of 0-255 (single byte) range.
	/// </summary>
	[Serializable]
	public class CompressedWavelet : Wavelet
	{
		#region Variables
		TimeSpan durationOfWavelet;
		float compressedValue;
		#endregion

		#region Constructors

		/// <summary>
		/// Standard simple assignment constructor
		/// </summary>
		/// <param name="start">Starting time of the wavelet</param>
		/// <param name="duration">Duration of the wavelet</param>
		/// <param name="value">Value of the compressed wavelet</param>
		public CompressedWavelet(DateTime start, TimeSpan duration, float value)
			: base(start)
		{
			// The duration is stored rather than derived, unlike PeriodicChannel, which computes
			// it from the period and the point count.
			this.durationOfWavelet = duration;
			this.compressedValue = value;
		}

		#endregion

		#region Public Properties
		/// <summary>
		/// Sets and gets the duration of the wavelet as a TimeSpan class rather than just computing on the
		/// fly by using start and end times.
		/// </summary>
		public TimeSpan Duration
		{
			get { return durationOfWavelet; }
			set { durationOfWavelet = value; }
		}

		/// <summary>
		/// Sets and gets the value of the wavelet.
		/// </summary>
		public float Value
		{
			get { return compressedValue; }
			set { compressedValue = value; }
		}

		#endregion

        #region Public Methods

        /// <summary>
        /// Serializes an XML representation of this class.
        /// </summary>
        /// <param name="document">XmlDocument to use to initialize the new node.</param>
        /// <returns>Xml node containing representation of this class.</returns>
        public override XmlNode ToXml(XmlDocument document)
        {
            XmlElement el = document.CreateElement("CompressedWavelet");
            // DateTime.ToString() uses the current culture's general format, so the Start text
            // varies by culture and drops fractional seconds.
            el.SetAttribute("Start", this.Start.ToString());
            el.SetAttribute("Duration", this.Duration.ToString());
            // float.ToString() follows the current thread culture, for example "12,5" under a
            // decimal-comma culture.
            el.SetAttribute("CompressedValue", this.Value.ToString());
            return el;
        }
        #endregion
	}
}
