using System;
using System.Xml;
using Encore.Logger;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Periodic
{
	/// <summary>
	/// Abstract base for a piece of waveform data that starts at a given time.
	/// </summary>
	[Serializable]
	public abstract class Wavelet : IXmlDebug
	{
		#region Variables
		DateTime startOfWavelet;
		#endregion

		#region Constructors

		/// <summary>
		/// Standard constructor, setting the start time of the wavelet.
		/// </summary>
		/// <param name="start">Starting time of the wavelet</param>
		public Wavelet(DateTime start)
		{
			// Channels key each wavelet by this start time at the moment it is added.
			startOfWavelet = start;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the starting time of the wavelet.
		/// </summary>
		public DateTime Start
		{
			get { return startOfWavelet; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Moves the starting time of the wavelet.
		/// </summary>
		/// <param name="newStart">New starting time</param>
		public void SetStartTime(DateTime newStart)
		{
			// The key of a channel already holding this wavelet is not updated, so its sort
			// position and the channel durations keep using the old start.
			startOfWavelet = newStart;
		}

        /// <summary>
        /// Serializes an XML representation of this class.
        /// </summary>
        /// <param name="document">XmlDocument to use to initialize the new node.</param>
        /// <returns>Xml node containing representation of this class.</returns>
        public abstract XmlNode ToXml(XmlDocument document);

		#endregion
	}
}
