using System;
using System.Collections.Generic;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Periodic
{
	/// <summary>
	/// Serializable container for the session info for periodic waveform data
	/// </summary>
	[Serializable]
	public class ChannelSessionInfo
	{
		#region Variables
		DateTime startTime;
		TimeSpan duration;
        uint sID;
		/// <summary>
		/// The constructor does not set this, so Channels is null until a caller assigns it.
		/// </summary>
		IList<Channel> channels;
		#endregion

		#region Constructors

		/// <summary>
		/// Standard constructor for this class.
		/// </summary>
		/// <param name="start">Start time of the session</param>
		/// <param name="duration">Duration of the session</param>
		/// <param name="SessionId">Session ID for the session</param>
		public ChannelSessionInfo(DateTime start, TimeSpan duration, uint SessionId)
		{
			startTime = start;
			this.duration = duration;
            // The session ID is stored as given; zero or duplicate IDs are not checked.
            this.sID = SessionId;
		}

		#endregion

        #region Public Properties
        /// <summary>
        /// Gets and sets the session ID of the channel
        /// </summary>
        public uint SessionID
        {
            get { return this.sID; }
            set { this.sID = value; }
        }

        /// <summary>
        /// Gets and sets the session start time DateTime property
        /// </summary>
        public DateTime StartTime
        {
            get { return this.startTime; }
            set { this.startTime = value; }
        }

        /// <summary>
        /// Gets and sets the duration of the session TimeSpan property
        /// </summary>
        public TimeSpan Duration
        {
            get { return this.duration; }
            set { this.duration = value; }
        }

        /// <summary>
        /// Session end, which is a fixed property
        /// </summary>
        public DateTime EndTime
        {
            // This is computed on every read, so it follows later changes to StartTime or
            // Duration. For example, a 22:00 start plus an 8-hour duration ends at 06:00 the next
            // day.
            get { return this.startTime.Add(this.duration); }
        }

        /// <summary>
        /// Gets and sets the channels in the session
        /// </summary>
        public IList<Channel> Channels
        {
            get { return this.channels; }
            set { this.channels = value; }
        }
        #endregion
	}
}
