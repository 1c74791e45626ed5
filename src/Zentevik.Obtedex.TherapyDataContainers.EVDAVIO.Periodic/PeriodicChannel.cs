using System;
using System.Collections.Generic;
using System.Xml;
using Encore.Logger;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Periodic
{
	/// <summary>
	/// A periodic channel is one which sends values at a particular interval, rather than sending
	/// specific start and end times for each wavelet piece.
	/// </summary>
	[Serializable]
	public class PeriodicChannel : Channel, IXmlDebug
	{
		#region Variables
		/// <summary>
		/// The wavelets are keyed and ordered by Start, so two wavelets cannot share a start time.
		/// </summary>
		SortedList<DateTime, PeriodicWavelet> wavelets;
		PeriodicChannelInfo channelInfo;
		#endregion

		#region Constructors

		/// <summary>
		/// Standard constructor for this class; requires the class to be initialized with a channel info object as
		/// well to calculate period times, etc.
		/// </summary>
		/// <param name="info">Channel information</param>
		public PeriodicChannel(PeriodicChannelInfo info)
			: base()
		{
			wavelets = new SortedList<DateTime, PeriodicWavelet>();
			channelInfo = info;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Allows for the setting of the wavelets directly; no check is made for overlapping or
		/// out-of-order wavelets.  Only use if you know the wavelets passed in for a certainty are legit
		/// and do not need to be checked.  Does no further processing and is MUCH faster.
		/// </summary>
		/// <param name="setWavelets"></param>
		public void Set(SortedList<DateTime, PeriodicWavelet> setWavelets)
		{
			// The caller's list is kept by reference, not copied. After Set(null) the duration
			// methods return zero, but Add and ToXml throw NullReferenceException.
			wavelets = setWavelets;
		}

		/// <summary>
		/// Add a new wavelet to the channel.  The "Start" DateTime of the wavelet is used to sort
		/// the wavelets into the correct order.
		/// </summary>
		/// <param name="wavelet">Wavelet object to add.</param>
		public void Add(PeriodicWavelet wavelet)
		{
			if (wavelet != null)
			{
				DateTime start = wavelet.Start;
				// SortedList.Add throws ArgumentException if a wavelet with this start time
				// already exists.
				wavelets.Add(start, wavelet);
			}
		}

		/// <summary>
		/// Returns the IDictionary interface of the container of wavelets.
		/// </summary>
		public IDictionary<DateTime, PeriodicWavelet> WaveLets
		{
			// This returns the live list, so edits made through it change the channel directly.
			get { return wavelets; }
		}

		#endregion

		#region Public properties
		/// <summary>
		/// Retrieve the channel info class
		/// </summary>
		public PeriodicChannelInfo ChannelInfo
		{
			get { return channelInfo; }
			set { channelInfo = value; }
		}

        /// <summary>
        /// Gets the wavelet type of thsi wavelet channel
        /// </summary>
        public override PeriodWaveletTypes ChannelType
        {
            get { return PeriodWaveletTypes.Periodic; }
        }
		#endregion

		#region Calculations

		/// <summary>
		/// Method used to calculate the number of seconds between the wavelet's starting time, and its
		/// ending time.
		/// </summary>
		/// <returns>Duration of the wavelet</returns>
		public TimeSpan DurationOfWavelet(PeriodicWavelet wavelet)
		{
			TimeSpan durationOfWavelet = TimeSpan.Zero;
			// Duration is the period times the number of data points. For example, 40 ms × 250
			// points = 10,000 ms = 10 s. A period of 0 makes every wavelet zero-length, and a null
			// channelInfo throws NullReferenceException.
			double periodInMilliSec = (double)channelInfo.PeriodInMilliseconds * wavelet.PeriodicData.Count;
			durationOfWavelet = TimeSpan.FromMilliseconds(periodInMilliSec);

			return durationOfWavelet;
		}

		#endregion

		#region Channel overrides

		/// <summary>
		/// Calculates and returns the total duration, inclusive of all active and inactive periods.
		/// </summary>
		/// <returns>TimeSpan object with total duration</returns>
		public override TimeSpan TotalDuration()
		{
			// Total duration is from beginning of the first wavelet to the end of the last wavelet,
			// so calculated
			TimeSpan totalTime = TimeSpan.Zero;
			DateTime channelStart;
			DateTime channelEnd;
			TimeSpan channelDuration;
			if (this.wavelets != null && this.wavelets.Count > 0)
			{
				channelStart = this.wavelets.Keys[0];
				channelEnd = this.wavelets.Keys[this.wavelets.Keys.Count -1];
				// The last wavelet's length is computed from the period and its point count, so
				// changing PeriodInMilliseconds changes TotalDuration.
				channelDuration = DurationOfWavelet(wavelets.Values[wavelets.Values.Count - 1]);
				totalTime = channelEnd - channelStart + channelDuration;
			}

			return totalTime;
		}


		/// <summary>
		/// Calculates and returns the total duration of the active periods only.
		/// </summary>
		/// <returns>TimeSpan object with active duration</returns>
		public override TimeSpan ActiveDuration()
		{
			// Active time adds up all wavelet durations
			TimeSpan activeTime = TimeSpan.Zero;
			if (this.wavelets != null && this.wavelets.Count > 0)
			{
				foreach (PeriodicWavelet eachWavelet in wavelets.Values)
				{
					// Gaps are excluded and overlaps are counted twice; every term scales with the
					// current period.
					activeTime += DurationOfWavelet(eachWavelet);
				}
			}
			return activeTime;
		}

		/// <summary>
		/// Uses the channel start time in order to calculate the TimeSpan object relative to the passed DateTime.
		/// This is most often used when determining the relative time offset from the waveform session start time.
		/// </summary>
		/// <param name="relativeToTime"></param>
		/// <returns></returns>
		public override TimeSpan ChannelRelativeToTime(DateTime relativeToTime)
		{
			TimeSpan relativeTime = TimeSpan.Zero;
			if (wavelets != null && wavelets.Count > 0)
			{
				DateTime start = wavelets.Keys[0];
				// The result is positive when the channel starts after relativeToTime. An empty
				// channel also returns zero.
				relativeTime = start - relativeToTime;
			}

			return relativeTime;
		}
		#endregion

        #region IXmlDebug Members

        /// <summary>
        /// Provides and returns the Investigation Application-ready Xml output, including attribute logic
        /// based on values in the class.
        /// </summary>
        /// <param name="document">XmlDocument to use to create objects for the returned node.</param>
        /// <returns>XmlNode that represents this class in the Investigation Application-ready xml format.</returns>
        public override XmlNode ToXml(XmlDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }

            XmlElement el = document.CreateElement("PeriodicChannel");
            el.SetAttribute("ChannelType", this.ChannelType.ToString());
            el.SetAttribute("TotalDuration", this.TotalDuration().ToString());

            XmlNode channelInfoNode = this.ChannelInfo.ToXml(document);
            el.AppendChild(channelInfoNode);
            // The wavelets go straight under the channel element, with no Wavelets wrapper or
            // Count, unlike CompressedChannel.
            foreach (KeyValuePair<DateTime, PeriodicWavelet> kvp in this.WaveLets)
            {
                XmlNode wavelet = kvp.Value.ToXml(document);
                el.AppendChild(wavelet);
            }
            return el;
        }

        #endregion
    }
}
