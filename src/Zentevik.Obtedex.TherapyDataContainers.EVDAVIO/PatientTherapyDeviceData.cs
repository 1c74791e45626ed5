namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    using System;
    using System.Collections.Generic;

    using Zentevik.Obtedex.TherapyDataContainers.Base;
    using System.Xml;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Periodic;
    using Encore.Logger;

    /// <summary>
    /// This a Patient Therapy Device (EVDAVIO) data container.
    /// </summary>
    [Serializable]
    public class PatientTherapyDeviceData : IDataSource, IXmlDebug
    {
        /// <summary>
        /// Serial number of the device from which therapy data is available.
        /// </summary>
        private string serialNumber;

        /// <summary>
        /// Model number of the therapy device from which data was available.
        /// </summary>
        private string modelNumber;

        /// <summary>
        /// Device firmware version.
        /// </summary>
        private string deviceFirmwareVersion;

        /// <summary>
        /// Encore ID assigned to the model from which this data originated. Null if source is not a modem.
        /// </summary>
        private string modemEncoreID;

        /// <summary>
        /// Duplicate data flag.
        /// </summary>
        private bool isDuplicateData;

        /// <summary>
        /// Stays -1 until DownloadInteractionID is assigned.
        /// </summary>
        private int insertedTherapySessionsInteractionID = -1;

        /// <summary>
        /// DataSourceCategory.
        /// </summary>
        private SourceCategories dataSourceCategory;

        /// <summary>
        /// DeviceDataSource.
        /// </summary>
        private DeviceDataSource ddSource;

        /// <summary>
        /// Transportation link over which the Therapy session data was transported.
        /// </summary>
        private TransportTypes dataTransportType;

        /// <summary>
        /// Device Interaction type.
        /// </summary>
        private InteractionTypes interactionType;

        /// <summary>
        /// The channel sets.
        /// </summary>
        private IDictionary<uint, List<Channel>> channelSets;

        /// <summary>
        /// The sessions.
        /// </summary>
        private TherapySessions sessions;

        /// <summary>
        /// Initializes a new instance of the PatientTherapyDeviceData class.
        /// </summary>
        /// <param name="sourceCategory">Source Category.</param>
        /// <param name="deviceDataSource">Source of device therapy data.</param>
        public PatientTherapyDeviceData(SourceCategories sourceCategory, DeviceDataSource deviceDataSource)
        {
            // Serial and model start as empty strings while the modem ID starts as null, so
            // consumers have to handle both forms.
            this.SerialNumber = string.Empty;
            this.ModelNumber = string.Empty;
            this.deviceFirmwareVersion = string.Empty;
            this.ModemEncoreID = null;
            this.dataTransportType = TransportTypes.Undefined;
            this.isDuplicateData = false;
            this.dataSourceCategory = sourceCategory;
            this.ddSource = deviceDataSource;
            // Sessions and ChannelSets start as null rather than empty. FindSession, StartRange,
            // EndRange and ToXml all check for null before using them.
            this.sessions = null;
            this.channelSets = null;

        }

        /// <summary>
        /// Gets or Sets DownloadInteractionID
        /// </summary>
        public int DownloadInteractionID
        {
            get
            {
                return this.insertedTherapySessionsInteractionID;
            }
            set
            {
                this.insertedTherapySessionsInteractionID = value;
            }
        }

        /// <summary>
        /// Gets or sets a flag identifying duplicate data.
        /// </summary>
        public bool IsDuplicateData
        {
            get
            {
                return this.isDuplicateData;

            }
            set
            {
                this.isDuplicateData = value;
            }
        }

        /// <summary>
        /// Gets or sets a flag empty data.
        /// </summary>
        public bool IsSuspectData
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Data Transport type from where the downloaded data was received.
        /// </summary>
        public TransportTypes TransportSource
        {
            get
            {
                return this.dataTransportType;
            }
            set
            {
                this.dataTransportType = value;
            }
        }

        /// <summary>
        /// Gets the format type of the device interaction from where the downloaded data was received.
        /// </summary>
        public FormatTypes FormatType
        {
            get
            {
                // Computed from the current DataSource on every read, so changing DataSource also
                // changes the reported format.
                return DeviceDataFormatType.FormatType(this.ddSource);
            }
        }

        /// <summary>
        /// Gets or sets the Data source category type. 
        /// </summary>
        public SourceCategories DataSourceCategory
        {
            get
            {
                return this.dataSourceCategory;
            }

            set
            {
                this.dataSourceCategory = value;
            }
        }
    

        /// <summary>
        /// Gets or sets the Data Source. 
        /// </summary>
        public DeviceDataSource DataSource
        {
            get
            {
                return this.ddSource;
            }

            set
            {
                this.ddSource = value;
            }
        }

        /// <summary>
        /// Determines whether the data injection source device is valid or not.
        /// </summary>
        /// <returns>
        /// Boolean value - true if the injection source is valid , false if the injection source is default.
        /// </returns>
        public Boolean IsSourceAble()
        {
            // All three must be set for this to return true. The constructor leaves the transport
            // Undefined, so this returns false until TransportSource is assigned.
            return (this.ddSource != DeviceDataSource.Unknown) &&
                (this.dataSourceCategory != SourceCategories.None) &&
                 !(this.dataTransportType == TransportTypes.Undefined);
        }

        /// <summary>
        /// Gets the therapy session from the sessions dictionary, based on the session Id.
        /// </summary>
        /// <param name="sessionID">Session ID for which need to return the therapy session.</param>
        /// <returns>Return the therapy session.</returns>
        public TherapySession FindSession(uint sessionID)
        {
            TherapySession session = null;
            if (this.sessions == null)
            {
                return session;
            }

            // Linear scan that returns the first match. When two sessions share an ID, the later
            // one is never found. Returns null when nothing matches.
            foreach (TherapySession ts in this.sessions)
            {
                if (ts.SessionID == sessionID)
                {
                    session = ts;
                    break;
                }
            }
            return session;
        }

        /// <summary>
        /// Gets the start range of the Therapy Session in the Patient Therapy Device data.
        /// </summary>
        public DateTime StartRange
        {
            get
            {
                DateTime startTimeRange = DateTime.MinValue;
                // Assumes Sessions is ordered by start time, because the first entry is taken as
                // the earliest. Null or empty sessions give DateTime.MinValue.
                if (this.sessions != null && this.sessions.Count > 0)
                {
                    startTimeRange = this.sessions[0].SessionStartTime;
                }

                return startTimeRange;
            }
        }

        /// <summary>
        /// Gets the end range of the Therapy Session in the Patient Therapy Device data.
        /// </summary>
        public DateTime EndRange
        {
            get
            {
                DateTime endTimeRange = DateTime.MinValue;
                // Uses the last session's start plus its duration. For example, a start of 22:00
                // with a duration of 7:30:00 ends at 05:30 the next day. Null or empty sessions
                // give DateTime.MinValue.
                if (this.sessions != null && this.sessions.Count > 0)
                {
                    DateTime sessionStart = this.sessions[this.sessions.Count - 1].SessionStartTime;
                    TimeSpan sessionDuration = this.sessions[this.sessions.Count - 1].Duration;
                    endTimeRange = sessionStart + sessionDuration;
                }

                return endTimeRange;
            }
        }

        /// <summary>
        /// Gets or sets the interaction type of the device from which the data was available.
        /// </summary>
        public InteractionTypes InteractionType
        {
            get
            {
                return this.interactionType;
            }

            set
            {
                this.interactionType = value;
            }
        }

        /// <summary>
        /// Gets or sets the serial number of the therapy device from which data is available.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return this.serialNumber;
            }

            set
            {
                this.serialNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the model number of the therapy device from which device was available
        /// </summary>
        public string ModelNumber
        {
            get
            {
                return this.modelNumber;
            }

            set
            {
                // Leading zeros are stripped, so "00123" is stored as "123" and "000" becomes an
                // empty string. A null value throws here, because TrimStart is called on it.
                this.modelNumber = value.TrimStart(new char[] { '0' });
            }
        }

        /// <summary>
        /// Gets or sets the Device Firmware version.
        /// </summary>
        public string DeviceFirmwareVersion
        {
            get
            {
                return this.deviceFirmwareVersion;
            }

            set
            {
                this.deviceFirmwareVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets the Encore ID of the modem from which the data has been available.
        /// </summary>
        public string ModemEncoreID
        {
            get
            {
                return this.modemEncoreID;
            }

            set
            {
                this.modemEncoreID = value;
            }
        }

        /// <summary>
        /// Gets or sets the therapy sessions' information that has been read from the
        /// device.
        /// </summary>
        public TherapySessions Sessions
        {
            get
            {
                return this.sessions;
            }

            set
            {
                this.sessions = value;
            }
        }

        /// <summary>
        /// Gets or sets the periodic data read from the device.
        /// </summary>
        public IDictionary<uint, List<Channel>> ChannelSets
        {
            get
            {
                return this.channelSets;
            }

            set
            {
                this.channelSets = value;
            }
        }
        /// <summary>
        /// Convert the content into its XML representation.
        /// </summary>
        /// <param name="document">Owner of the nodes.</param>
        /// <returns>The XmlNode object representing the content.</returns>
        public virtual XmlNode ToXml(XmlDocument document)
        {
            XmlElement nodeOut = document.CreateElement("PatientTherapyDeviceData");

            nodeOut.SetAttribute("SerialNumber", this.serialNumber);
            nodeOut.SetAttribute("ModelNumber", this.modelNumber);
            nodeOut.SetAttribute("DeviceFirmwareVersion", this.deviceFirmwareVersion);
            nodeOut.SetAttribute("ModemEncoreID", this.modemEncoreID);
           nodeOut.SetAttribute("DataSourceCategory", this.dataSourceCategory.ToString());
            nodeOut.SetAttribute("DeviceDataSource", this.ddSource.ToString());
            nodeOut.SetAttribute("DataTransportType", this.dataTransportType.ToString());
            // The "s" format is yyyy-MM-ddTHH:mm:ss. With no sessions, both StartDate and EndDate
            // are written as 0001-01-01T00:00:00.
            nodeOut.SetAttribute("StartDate", this.StartRange.ToString("s"));
            nodeOut.SetAttribute("EndDate", this.EndRange.ToString("s"));

            // The TherapySessions element is left out when Sessions is null, but is written with
            // Count="0" when the collection is empty.
            if (this.Sessions != null)
            {
                XmlElement sessionsNode = document.CreateElement("TherapySessions");
                sessionsNode.SetAttribute("Count", this.Sessions.Count.ToString());
                foreach (TherapySession session in this.Sessions)
                {
                    XmlNode sessionNode = session.ToXml(document);
                    sessionsNode.AppendChild(sessionNode);
                }

                nodeOut.AppendChild(sessionsNode);
            }

            // Each key is written as the SessionID of one group of channels. The order of the
            // groups follows the dictionary's enumeration order, which IDictionary does not
            // define.
            if (this.channelSets != null)
            {
                XmlElement periodicDataNode = document.CreateElement("PeriodicData");
                periodicDataNode.SetAttribute("Count", this.ChannelSets.Count.ToString());
                foreach (KeyValuePair<uint, List<Channel>> data in this.ChannelSets)
                {
                    XmlElement channelSetNode = document.CreateElement("TherapySessionPeriodicData");
                    channelSetNode.SetAttribute("SessionID", data.Key.ToString());

                    foreach (Channel channel in data.Value)
                    {
                        XmlNode channelNode = channel.ToXml(document);
                        channelSetNode.AppendChild(channelNode);
                    }

                    periodicDataNode.AppendChild(channelSetNode);
                }

                nodeOut.AppendChild(periodicDataNode);
            }

            return nodeOut;
        }
    }
}
