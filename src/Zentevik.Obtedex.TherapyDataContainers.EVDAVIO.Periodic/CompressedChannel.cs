using System;
using System.Collections.Generic;
using System.Xml;
using Encore.Logger;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Periodic
{
	/// <summary>
	/// A compressed channel (one which uses relative values, not absolute values, and therefore can handle only
	/// values in the range of 0-255)
	/// </summary>
	[Serializable]
	public class CompressedChannel : Channel
	{
        #region Variables
		/// <summary>
		/// The wavelets are keyed and ordered by Start, so two wavelets with the same start time
		/// cannot both be held.
		/// </summary>
		SortedList<DateTime, CompressedWavelet> wavelets;
		CompressedChannelInfo channelInfo;
		#endregion

		#region Constructors

		/// <summary>
		/// Standard constructor for the compressed channel. Relies on the channel info for providing
		/// waveform values and encapsulates a channel of CompressedWavelet's.
		/// </summary>
		/// <param name="info">The channel information.</param>
		public CompressedChannel(CompressedChannelInfo info)
			: base()
		{
			wavelets = new SortedList<DateTime, CompressedWavelet>();
			channelInfo = info;
		}

		#endregion

		#region Public Methods
		/// <summary>
		/// Allows for the setting of the wavelets directly; no check is made for overlapping or
		/// out-of-order wavelets.  Only use if you know the wavelets passed in for a fact are legit.
		/// </summary>
		/// <param name="setWavelets"></param>
		public void Set(SortedList<DateTime, CompressedWavelet> setWavelets)
		{
			// The caller's list is kept by reference, not copied, so later changes to it show up
			// in this channel. After Set(null) the duration methods return zero, but Add and ToXml
			// throw NullReferenceException.
			wavelets = setWavelets;
		}

		/// <summary>
		/// Add a new wavelet to the channel.  The "Start" DateTime of the wavelet is used to sort
		/// the wavelets into the correct order.
		/// </summary>
		/// <param name="wavelet">Wavelet object to add.</param>
		public void Add(CompressedWavelet wavelet)
		{
			// A null wavelet is ignored without any error.
			if (wavelet != null)
			{
				DateTime start = wavelet.Start;
				// SortedList.Add throws ArgumentException if a wavelet with this start time is
				// already present.
				wavelets.Add(start, wavelet);
			}
		}

		/// <summary>
		/// Returns the IDictionary interface of the container of wavelets.
		/// </summary>
		public IDictionary<DateTime, CompressedWavelet> WaveLets
		{
			// This returns the live list itself, so edits made through it change the channel
			// directly.
			get { return wavelets; }
		}

		#endregion

		#region Public Properties
		/// <summary>
		/// Retrieve the channel info class
		/// </summary>
		public CompressedChannelInfo ChannelInfo
		{
			get { return channelInfo; }
			set { channelInfo = value; }
		}

        /// <summary>
        /// Get's the wavelet type of thsi wavelet channel
        /// </summary>
        public override PeriodWaveletTypes ChannelType
        {
            get { return PeriodWaveletTypes.CompressedPeriodic; }
        }
		#endregion

		#region Public Methods


        /// <summary>
        /// Provides and returns the Investigation Application-ready Xml output, including attribute logic
        /// based on values in the class.
        /// </summary>
        /// <param name="document">XmlDocument to use to create objects for the returned node.</param>
        /// <returns>XmlNode that represents this class in the Investigation Application-ready xml format.</returns>
        public override System.Xml.XmlNode ToXml(System.Xml.XmlDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }

            XmlElement el = document.CreateElement("CompressedChannel");
            el.SetAttribute("ChannelType", this.ChannelType.ToString());
            el.SetAttribute("TotalDuration", TotalDuration().ToString());

            // ChannelInfo must be set; if it is null this line throws NullReferenceException.
            XmlNode channelInfoNode = this.ChannelInfo.ToXml(document);
            el.AppendChild(channelInfoNode);

            XmlElement waveletElement = document.CreateElement("Wavelets");
            // The wavelets are wrapped in a counted Wavelets element. PeriodicChannel appends its
            // wavelets directly, so readers must handle both shapes.
            waveletElement.SetAttribute("Count", this.WaveLets.Count.ToString());

            // SortedList enumerates in key order, so the wavelets are written in ascending start
            // time.
            foreach(KeyValuePair<DateTime, CompressedWavelet> kvp in this.WaveLets)
            {
                XmlNode wavelet = kvp.Value.ToXml(document);
                waveletElement.AppendChild(wavelet);
            }
            el.AppendChild(waveletElement);
            return el;
        }

        #region Calculations

        /// <summary>
		/// Method used to calculate the number of seconds between the wavelet's starting time, and its
		/// ending time.
		/// </summary>
		/// <returns>Duration of the wavelet</returns>
		public static TimeSpan DurationOfWavelet(CompressedWavelet wavelet)
		{
			// This returns the stored Duration instead of deriving it from the data. A null
			// wavelet throws NullReferenceException.
			return wavelet.Duration;
		}

		#endregion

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
			// An empty or null list gives TimeSpan.Zero.
			if (this.wavelets != null && this.wavelets.Count > 0)
			{
				channelStart = this.wavelets.Keys[0];
				channelEnd = this.wavelets.Keys[this.wavelets.Keys.Count - 1];
				channelDuration = CompressedChannel.DurationOfWavelet(wavelets.Values[wavelets.Values.Count - 1]);
				// The span runs from the first start to the end of the last-starting wavelet, with
				// gaps included. For example, starts at 22:00 and 23:00 with the last lasting 10
				// minutes give 01:10:00. An earlier wavelet that runs past the last one's end is
				// not counted.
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
				// Only the wavelet durations are summed, so gaps are excluded and overlapping
				// wavelets are counted twice. For example, two 10-minute wavelets give 00:20:00.
				foreach (CompressedWavelet eachWavelet in wavelets.Values)
				{
					activeTime += CompressedChannel.DurationOfWavelet(eachWavelet);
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
				// The result is positive when the channel starts after the reference time; for
				// example, a reference of 22:00 and a first wavelet at 22:05 give 00:05:00. An
				// empty channel also gives zero, just like a channel that starts exactly at the
				// reference.
				relativeTime = start - relativeToTime;
			}

			return relativeTime;
		}
		#endregion
	}
}
