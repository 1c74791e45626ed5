namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    using System;
    using System.Collections.Generic;

    using Zentevik.Obtedex.TherapyDataContainers.Base;
    using Zentevik.Obtedex.TherapyDataContainers.DataParsing.Common;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.DeviseSpecificTherapySession;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Events;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.Histogram;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.SessionSummary;
    using System.Xml;
    using Encore.Logger;
    using Encore.Utilities;

    /// <summary>
    /// This class models the Therapy Session our entities encapsulate EventLog
    /// </summary>
    [Serializable]
    public class TherapySession : IXmlDebug
    {
        /// <summary>
        /// The session mode indicates that the therapy session which modes it is executed. 
        /// </summary>
        private TherapyModes therapyMode;

        /// <summary>
        /// This field indicates that the therapy modes variant flag.
        /// </summary>
        private TherapyModeVariantFlags therapyModeVariant;

        /// <summary>
        /// The session start time indicates that the therapy session which time it was started. 
        /// </summary>
        private DateTime startSessionTime;

        /// <summary>
        /// The session duration indicates that the therapy session which long duration it is running.
        /// </summary>
        private TimeSpan duration;

        /// <summary>
        ///  The session start condition indicates that the therapy session which start condition it is executed. 
        /// </summary>
        private SessionStartConditions startCondition;

        /// <summary>
        /// The session stop condition indicates that the therapy session which stop condition it was finished. 
        /// </summary>
        private SessionStopConditions stopCondition;

        /// <summary>
        /// The event log contains list of events that have occurred during therapy session 
        /// </summary>
        private List<DeviceEvent> eventLog;

        /// <summary>
        /// The session statistics contains list of device statistics that have captured during therapy session. 
        /// </summary>
        private List<SessionStatisticData> sessionStatistics;

        /// <summary>
        /// The summary type indicates that the therapy device statistics type which was captured during therapy session. 
        /// </summary>
        private SessionSummaryTypes therapyDeviceSummaryType;

        /// <summary>
        /// The session source indicates that the therapy device modal which the therapy session belongs to. 
        /// </summary>
        private DeviceDataSource source;

        /// <summary>
        /// The last event relative time indicates the last relative time stored in last discrete event 
        /// </summary>
        private TimeSpan lastEventRelTime;

        /// <summary>
        /// The session id indicates that a unique id in a patient Therapy Device for a given therapy session.
        /// It is generated from the session start time, it cannot be obtained from the machine.
        /// </summary>
        private uint sessionID;

        /// <summary>
        /// The device specific therapy session indicates container class holds the therapy session information 
        /// for the device, if there any
        /// </summary>
        private DeviceSpecificTherapyData deviceSpecificTherapyData;

        /// <summary>
        /// The List of patient device connections
        /// </summary>
        private List<PatientConnection> patientConnections;

        /// <summary>
        /// The session has periodic data indicates that the therapy session which whether it contains 
        /// periodic therapy data or not. If it has true, it means that the therapy session does
        /// contain perodic therapy data. if otherwise false, the therapy session does not contain 
        /// perodic therapy data.
        /// </summary>
        private bool hasPeriodicData;

        /// <summary>
        /// Dictionary of prescription settings (type, value) for this session.
        /// </summary>
        private Dictionary<string, string> prescription;

        /// <summary>
        /// Initializes a new instance of the therapy session.
        /// </summary>
        /// <param name="sessionStart">Stores session start DateTime.</param>
        public TherapySession(DateTime sessionStart)
        {
            // The ID is computed once, from the start time. Later changes to SessionStartTime do
            // not recompute it, and setting SessionID does not change the start time.
            this.sessionID = Conversions.DateTimeToCtimeStructure(sessionStart);
            this.source = DeviceDataSource.Unknown;
            this.therapyDeviceSummaryType = SessionSummaryTypes.None;
            this.startSessionTime = sessionStart;
            // Placeholder values that stand until the parsed fields are assigned.
            this.therapyMode = TherapyModes.Reserved;
            this.therapyModeVariant = TherapyModeVariantFlags.NoAutoVariant;
            // TimeSpan.MinValue marks a duration that has not been set. ToXml writes it as
            // "-10675199.02:48:05.4775808".
            this.duration = TimeSpan.MinValue;
            this.startCondition = SessionStartConditions.Unknown;
            this.stopCondition = SessionStopConditions.Unknown;
            // The collections start empty, so AddEvent, AddStatistics, StartConnection and the
            // statistic lookups work without a null check unless a setter later assigns null.
            this.eventLog = new List<DeviceEvent>();
            this.lastEventRelTime = TimeSpan.FromSeconds(0);
            this.sessionStatistics = new List<SessionStatisticData>();
            this.deviceSpecificTherapyData = null;
            this.patientConnections = new List<PatientConnection>();
            this.hasPeriodicData = false;
            this.prescription = new Dictionary<string, string>();
        }

        /// <summary>
        /// Initializes a new instance of the therapy session.
        /// </summary>
        /// <param name="sessionStart">Stores session start DateTime.</param>
        /// <param name="dSource">DataSource.</param>
        public TherapySession(DateTime sessionStart, DeviceDataSource dSource)
            : this(sessionStart)
        {
            // The source has to be assigned before SetSummaryType runs, because that method
            // switches on this.source. The one-argument constructor leaves the source Unknown and
            // the summary type None.
            this.source = dSource;
            this.SetSummaryType();
        }

        /// <summary>
        /// Gets or sets the unique id of the therapy session.
        /// </summary>
        public uint SessionID
        {
            get
            {
                return this.sessionID;
            }

            set
            {
                this.sessionID = value;
            }
        }

        /// <summary>
        /// Gets or sets the duration of the therapy session, stored in total number of seconds from the start time
        /// </summary>
        public TimeSpan Duration
        {
            get
            {
                return this.duration;
            }

            set
            {
                this.duration = value;
            }
        }

        /// <summary>
        /// Gets the Therapy Device Summary type of the therapy session.
        /// </summary>
        public SessionSummaryTypes TherapyDeviceSummaryType
        {
            get
            {
                return this.therapyDeviceSummaryType;
            }
        }

        /// <summary>
        /// Gets or sets the last relative time stored in the last discrete event.
        /// </summary>
        public TimeSpan LastEventRelativeTime
        {
            get
            {
                return this.lastEventRelTime;
            }
            set
            {
                this.lastEventRelTime = value;
            }
        }

        /// <summary>
        /// Gets or sets the session stop condition of the therapy session.
        /// </summary>
        public SessionStopConditions StopCondition
        {
            get
            {
                return this.stopCondition;
            }

            set
            {
                this.stopCondition = value;
            }
        }

        /// <summary>
        /// Gets or sets the starting condition of this therapy session.
        /// </summary>
        public SessionStartConditions StartCondition
        {
            get
            {
                return this.startCondition;
            }

            set
            {
                this.startCondition = value;
            }
        }

        /// <summary>
        /// Gets or sets the session statistics of this therapy session.
        /// </summary>
        public List<SessionStatisticData> SessionStatistics
        {
            get
            {
                return this.sessionStatistics;
            }

            set
            {
                this.sessionStatistics = value;
            }
        }

        /// <summary>
        /// Gets or sets  the data source of the therapy session.
        /// </summary>
        public DeviceDataSource DataSource
        {
            get
            {
                return this.source;
            }
            set
            {
                this.source = value;
                // The summary type has no setter of its own. Assigning DataSource is the only way
                // to change it after construction, which keeps the two in step.
                this.SetSummaryType();
            }
        }

        /// <summary>
        /// Gets the event log of the therapy session.
        /// </summary>
        public List<DeviceEvent> EventLog
        {
            get
            {
                return this.eventLog;
            }
        }

        /// <summary>
        /// Gets or sets the therapy mode of the therapy session.
        /// </summary>
        public TherapyModes TherapyMode
        {
            get
            {
                return this.therapyMode;
            }

            set
            {
                this.therapyMode = value;
            }
        }

        /// <summary>
        /// Gets or sets a flag to identify the variant mode of the therapy, if it is auto.
        /// </summary>
        public TherapyModeVariantFlags TherapyModeVariant
        {
            get
            {
                return this.therapyModeVariant;
            }

            set
            {
                this.therapyModeVariant = value;
            }
        }

        /// <summary>
        /// Gets or sets the Session start time of the therapy session.
        /// </summary>
        public DateTime SessionStartTime
        {
            get
            {
                return this.startSessionTime;
            }

            set
            {
                this.startSessionTime = value;
            }
        }

        /// <summary>
        /// Gets or sets therapy session for the specific device type therapy session, if any.
        /// </summary>
        public DeviceSpecificTherapyData DeviceSpecificTherapySessionData
        {
            get
            {
                return this.deviceSpecificTherapyData;
            }

            set
            {
                this.deviceSpecificTherapyData = value;
            }
        }

        /// <summary>
        /// Gets or sets list of connection information for this Therapy Session
        /// </summary>
        public List<PatientConnection> PatientConnections
        {
            get
            {
                return this.patientConnections;
            }

            set
            {
                this.patientConnections = value;
            }
        }

        /// <summary>
        /// Gets or sets value indicating that therapy session has periodic data.
        /// </summary>
        public bool HasPeriodicData
        {
            get
            {
                return this.hasPeriodicData;
            }

            set
            {
                this.hasPeriodicData = value;
            }
        }

        /// <summary>
        /// Gets or sets a list of prescription settings (type, value) for this Therapy Session.
        /// </summary>
        public Dictionary<string, string> Prescription
        {
            get
            {
                return this.prescription;
            }

            set
            {
                this.prescription = value;
            }
        }

        /// <summary>
        /// Clears the statistics for this therapy session
        /// </summary>
        public void ClearStatistics()
        {
            this.sessionStatistics.Clear();
        }

        /// <summary>
        /// Sets the therapy device summary type for this therapy session
        /// </summary>
        private void SetSummaryType()
        {
            // Several sources share one summary type. Any source not listed, including Unknown,
            // maps to None, and HasDetailData then depends only on the pressure histogram.
            switch (this.source)
            {
                case DeviceDataSource.ObsoleteAutoSetSmartAutoTrend:
                case DeviceDataSource.SmartAuto:
                    this.therapyDeviceSummaryType = SessionSummaryTypes.SmartAutoTrend;
                    break;

                case DeviceDataSource.ObsoleteBipapSV:
                case DeviceDataSource.ObsoleteBipapST:
                case DeviceDataSource.AutoSetForHer:
                case DeviceDataSource.ObsoleteBipapAVAutoSV:
                    this.therapyDeviceSummaryType = SessionSummaryTypes.VentilatorTrend;
                    break;

                case DeviceDataSource.ObsoleteAutoSetIISleepTrend:
                case DeviceDataSource.Eclipse:
                    this.therapyDeviceSummaryType = SessionSummaryTypes.SleepTrend;
                    break;

                case DeviceDataSource.ObsoleteSleepTrend2:
                case DeviceDataSource.ObsoleteA30SleepTrend:
                case DeviceDataSource.HealthKit3:
                    this.therapyDeviceSummaryType = SessionSummaryTypes.SleepTrend2;
                    break;

                case DeviceDataSource.BiPAPST:
                case DeviceDataSource.BiPAPAv:
                case DeviceDataSource.BiPAPS:
                case DeviceDataSource.CPAP:
                case DeviceDataSource.BiPAPAutoAdapt:
                    this.therapyDeviceSummaryType = SessionSummaryTypes.ClassicTrend;
                    break;

                case DeviceDataSource.AutoSetSTrend:
                case DeviceDataSource.AutoSetAVAuto:
                    this.therapyDeviceSummaryType = SessionSummaryTypes.SleepTrend3;
                    break;

                case DeviceDataSource.BiPAPASVAuto:
                case DeviceDataSource.AutoSetS8:
                    this.therapyDeviceSummaryType = SessionSummaryTypes.VentilatorTrend2;
                    break;

                case DeviceDataSource.AutoSetT:
                    this.therapyDeviceSummaryType = SessionSummaryTypes.VentilatorTrend3;
                    break;

                case DeviceDataSource.HealthKit2:
                    this.therapyDeviceSummaryType = SessionSummaryTypes.Synchrony;
                    break;

                case DeviceDataSource.HealthKit2009:
                    this.therapyDeviceSummaryType = SessionSummaryTypes.QSeries2009;
                    break;


                case DeviceDataSource.HealthKit2011:
                    this.therapyDeviceSummaryType = SessionSummaryTypes.QSeries2011B;
                    break;

                case DeviceDataSource.HealthKitCSeries:
                case DeviceDataSource.HealthKit4:
                    this.therapyDeviceSummaryType = SessionSummaryTypes.CSeries;
                    break;

                case DeviceDataSource.HealthKit4Autoset:
                case DeviceDataSource.EncoreAutoSV4:
                case DeviceDataSource.EncoreAutoSet:
                    this.therapyDeviceSummaryType = SessionSummaryTypes.AutoSV4;
                    break;

                case DeviceDataSource.Legend:
                case DeviceDataSource.EncoreLegend:
                    this.therapyDeviceSummaryType = SessionSummaryTypes.Merlin;
                    break;

                case DeviceDataSource.Encore:
                case DeviceDataSource.Smartphone:
                    this.therapyDeviceSummaryType = SessionSummaryTypes.Nirvana;
                    break;

                case DeviceDataSource.EaseAwake:
                    this.therapyDeviceSummaryType = SessionSummaryTypes.Vent6;
                    break;

                case DeviceDataSource.Omnilab:
                    this.therapyDeviceSummaryType = SessionSummaryTypes.Omnilab;
                    break;

                default:
                    this.therapyDeviceSummaryType = SessionSummaryTypes.None;
                    break;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this session is a Bilevel type of therapy session.
        /// </summary>
        public bool IsSessionBiLevelMode
        {
            get
            {
                return TherapyModeUtilities.IsBiLevelMode(this.therapyMode);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this session is a SinglePressure type of therapy session.
        /// </summary>
        public bool IsSessionCPaPMode
        {
            get
            {
                return TherapyModeUtilities.IsSinglePressureMode(this.therapyMode);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this session is an AutoMode of therapy session.
        /// </summary>
        public bool IsSessionAutoMode
        {
            get
            {
                return TherapyModeUtilities.IsAutoMode(this.therapyMode, this.therapyModeVariant);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this session is an ASVMode of therapy session.
        /// </summary>
        public bool IsSessionASVMode
        {
            get
            {
                return TherapyModeUtilities.IsASVMode(this.therapyMode);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the session has any statistics.
        /// </summary>
        public bool HasStatisticData
        {
            get
            {
                return this.sessionStatistics.Count > 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the session has a TherapyDeviceSummary.
        /// </summary>
        public bool HasTherapyDeviceSummary
        {
            get
            {
                // Only the presence of a TherapyDeviceSummary is tested, not its content.
                foreach (var item in this.sessionStatistics)
                {
                    if (item is Statistics.SessionSummary.TherapyDeviceSummary)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Gets the TherapyDeviceSummary for this session.
        /// </summary>
        public Statistics.SessionSummary.TherapyDeviceSummary TherapyDeviceSummary
        {
            get
            {
                // Returns the first TherapyDeviceSummary in the list. Any later ones are ignored.
                foreach (var item in this.sessionStatistics)
                {
                    if (item is Statistics.SessionSummary.TherapyDeviceSummary)
                    {
                        return item as Statistics.SessionSummary.TherapyDeviceSummary;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the session has an Accessory summary.
        /// </summary>
        public bool HasAccessorySummary
        {
            get
            {
                foreach (var item in this.sessionStatistics)
                {
                    if (item is AccessorySummary)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Gets the AccessorySummaries for this session.
        /// </summary>
        public List<AccessorySummary> AccessorySummaries
        {
            get
            {
                // A new list is built on each read, so adding to or removing from it does not
                // change the session's statistics.
                List<AccessorySummary> accessorySummaries = new List<AccessorySummary>();
                foreach (var item in this.sessionStatistics)
                {
                    if (item is AccessorySummary)
                    {
                        accessorySummaries.Add(item as AccessorySummary);
                    }
                }

                return accessorySummaries;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the session has a Oximetry Summary.
        /// </summary>
        public bool HasOximetrySummary
        {
            get
            {
                foreach (var item in this.sessionStatistics)
                {
                    if (item is OximetrySummary)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Gets the OximetrySummary for this session.
        /// </summary>
        public OximetrySummary OximetrySummary
        {
            get
            {
                foreach (var item in this.sessionStatistics)
                {
                    if (item is OximetrySummary)
                    {
                        return item as OximetrySummary;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the session has a pressure histogram.
        /// </summary>
        public bool HasPressureHistogram
        {
            get
            {
                // Unlike the PressureHistogram getter, this is true only for a histogram with a
                // non-empty CountersAtPressure. A histogram with null or empty counters does not
                // count.
                foreach (var item in this.SessionStatistics)
                {
                    if (item is PressureHistogram)
                    {
                        PressureHistogram pressureHist = (PressureHistogram)item;
                        if (pressureHist.CountersAtPressure != null && pressureHist.CountersAtPressure.Count != 0)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Gets the PressureHistogram for this session.
        /// </summary>
        public PressureHistogram PressureHistogram
        {
            get
            {
                // Returns the first PressureHistogram even when its counters are empty, so
                // HasPressureHistogram can be false while this getter is non-null.
                foreach (var item in this.SessionStatistics)
                {
                    if (item is PressureHistogram)
                    {
                        return item as PressureHistogram;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the session has a OximetryHistogram.
        /// </summary>
        public bool HasOximetryHistogram
        {
            get
            {
                foreach (var item in this.SessionStatistics)
                {
                    // An OximetryHistogram counts only when CountersAtO2SaturationLevel is
                    // non-null and non-empty.
                    if (item is OximetryHistogram)
                    {
                        OximetryHistogram oxyHist = (OximetryHistogram)item;
                        if (oxyHist.CountersAtO2SaturationLevel != null && oxyHist.CountersAtO2SaturationLevel.Count != 0)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Gets the OximetryHistogram for this session.
        /// </summary>
        public OximetryHistogram OximetryHistogram
        {
            get
            {
                // Returns the first OximetryHistogram whatever its counters hold, so it can be
                // non-null while HasOximetryHistogram is false.
                foreach (var item in this.SessionStatistics)
                {
                    if (item is OximetryHistogram)
                    {
                        return item as OximetryHistogram;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this session has Detail Data
        /// </summary>
        public bool HasDetailData
        {
            get
            {
                // A populated pressure histogram means detail data for every source, whatever its
                // summary type.
                if (this.HasPressureHistogram)
                {
                    return true;
                }
                else
                {
                    // The summary type decides where detail data is looked for. It is fixed by
                    // DataSource through SetSummaryType.
                    switch (this.TherapyDeviceSummaryType)
                    {
                        case SessionSummaryTypes.VentilatorTrend:
                        case SessionSummaryTypes.VentilatorTrend2:
                        case SessionSummaryTypes.Synchrony:
                        case SessionSummaryTypes.VentilatorTrend3:
                            {
                                // For the ventilator-style types, any event that is not a
                                // StateChangeEvent counts as detail. An empty log, or one holding
                                // only state changes, gives false.
                                foreach (var item in this.eventLog)
                                {
                                    if (!(item is StateChangeEvent))
                                    {
                                        return true;
                                    }
                                }
                            }

                            return false;


                        // Device-specific data must be of the class expected for this summary
                        // type. A null object or one of another class yields false rather than
                        // throwing.
                        case SessionSummaryTypes.QSeries2009:
                            var qSeries2009 = this.DeviceSpecificTherapySessionData as Q50SeriesTherapyData;
                            return qSeries2009 == null ? false : qSeries2009.ContainsSuperComplianceDetailsContent;


                        case SessionSummaryTypes.QSeries2011B:
                            var q60SeriesTorchAuto = this.DeviceSpecificTherapySessionData as Q60SeriesTorchAutoAndEncoreConnectTherapyData;
                            return q60SeriesTorchAuto == null ? false : q60SeriesTorchAuto.ContainsSuperComplianceDetailsContent;

                        case SessionSummaryTypes.CSeries:

                            var cSeriesData = this.DeviceSpecificTherapySessionData as YodaTherapyData;
                            return cSeriesData == null ? false : cSeriesData.ContainsSuperComplianceDetailsContent;

                        case SessionSummaryTypes.AutoSV4:
                            var autoSv4SeriesData = this.DeviceSpecificTherapySessionData as AutoSV4TherapyData;
                            return autoSv4SeriesData == null ? false : autoSv4SeriesData.ContainsSuperComplianceDetailsContent;

                        case SessionSummaryTypes.Merlin:
                            var merlinData = this.DeviceSpecificTherapySessionData as MerlinTherapyData;
                            return merlinData == null ? false : merlinData.ContainsSuperComplianceDetailsContent;

                        case SessionSummaryTypes.Nirvana:
                            var nirvanaData = this.DeviceSpecificTherapySessionData as NirvanaTherapyData;
                            return nirvanaData == null ? false : nirvanaData.ContainsSuperComplianceDetailsContent;

                        case SessionSummaryTypes.Omnilab:
                            var omnilabData = this.DeviceSpecificTherapySessionData as OmnilabTherapyData;
                            return omnilabData == null ? false : omnilabData.ContainsSuperComplianceDetailsContent;

                        case SessionSummaryTypes.Vent6:
                            var ease5Data = this.DeviceSpecificTherapySessionData as DreamstationVentTherapyData;
                            return ease5Data == null ? false : ease5Data.ContainsSuperComplianceDetailsContent;

                    }

                    // Every other summary type, including None, has no detail data unless a
                    // pressure histogram is present.
                    return false;
                }
            }
        }

        /// <summary>
        /// Adds an event to the therapy session's event log.
        /// Also adjusts the session's LastEventRelativeTime based on the therapy session.
        /// </summary>
        /// <param name="deviceEvent">deviceEvent to be added.</param>
        public void AddEvent(DeviceEvent deviceEvent)
        {
            this.eventLog.Add(deviceEvent);

            // Therapy-category events do not move the last relative time. Every other event
            // replaces it with its own relative time rather than adding to it.
            if (deviceEvent.EventType != DeviceEventCategory.Therapy)
            {
                this.lastEventRelTime = deviceEvent.EventRelativeTime;
            }
        }

        /// <summary>
        /// Adds an event to the therapy session's event log.
        /// Does not adjust the session's LastEventRelativeTime,
        /// this is because in some cases like 1.0 Desktops in humid mode,
        /// we need to add thermistor status events even though they do not contain a valid relative time.
        /// </summary>
        /// <param name="deviceEvent">deviceEvent to be added.</param>
        public void AddWithoutAdjustingRelativeTime(DeviceEvent deviceEvent)
        {
            this.eventLog.Add(deviceEvent);
        }

        /// <summary>
        /// Method to add the statistics data to the list of all statistics captured in the session.
        /// </summary>
        /// <param name="sessionStatisticData">Statistics data captured during the session.</param>
        public void AddStatistics(SessionStatisticData sessionStatisticData)
        {
            this.sessionStatistics.Add(sessionStatisticData);
        }

        /// <summary>
        /// Adjusts the last event time by the specified number of minutes.
        /// </summary>
        /// <param name="relTime">The therapy events relative time.</param>
        public void AdjustLastEventTimeByMinutes(uint relTime)
        {
            // Adjustments add up. For example, 00:10:00 adjusted by 5 minutes becomes 00:15:00. A
            // uint argument can only move the time forward.
            this.lastEventRelTime = this.lastEventRelTime.Add(TimeSpan.FromMinutes(relTime));
        }

        /// <summary>
        /// Adjusts the last event time by the specified number of seconds.
        /// </summary>
        /// <param name="relTime">The therapy events relative time.</param>
        public void AdjustLastEventTimeBySeconds(uint relTime)
        {
            // For example, 00:10:00 adjusted by 90 seconds becomes 00:11:30.
            this.lastEventRelTime = this.lastEventRelTime.Add(TimeSpan.FromSeconds(relTime));
        }

        /// <summary>
        /// Adjusts the last event time according to the time span specified
        /// </summary>
        /// <param name="relTime">Time by which the event time is to be adjusted by</param>
        public void AdjustLastEventTime(TimeSpan relTime)
        {
            // Unlike the uint overloads, a negative TimeSpan here moves the time backward.
            this.lastEventRelTime = this.lastEventRelTime.Add(relTime);
        }

        /// <summary>
        /// Add a PatientDeviceConnection to the therapy session
        /// </summary>
        /// <param name="startTime">Start time of the connection in device time</param>
        public void StartConnection(DateTime startTime)
        {
            this.patientConnections.Add(new PatientConnection(startTime));
        }

        /// <summary>
        /// Update the last PatientDeviceConnection with the end time
        /// </summary>
        /// <param name="duration">Duration of the connection</param>
        public void EndConnection(TimeSpan duration)
        {
            // Starts and ends are expected to alternate. An end with no connection recorded is
            // ignored, and a second end overwrites the duration of the last connection.
            if (this.patientConnections.Count > 0)
            {
                PatientConnection connection = this.patientConnections[this.patientConnections.Count - 1];
                connection.ConnectionDuration = duration;
            }
        }

        /// <summary>
        /// Find the patient connection that contains the given time
        /// </summary>
        /// <param name="time">time to try and find</param>
        /// <returns>Connection that contains the given time, null otherwise</returns>
        public PatientConnection FindConnection(DateTime time)
        {
            PatientConnection pc = null;
            foreach (PatientConnection conn in this.patientConnections)
            {
                // The interval is half-open. For a connection from 22:00 lasting 1:00:00, 22:00
                // matches and 23:00 does not. When connections overlap, the earliest in the list
                // wins.
                if (time >= conn.ConnectionStart && time < (conn.ConnectionStart + conn.ConnectionDuration))
                {
                    pc = conn;
                    break;
                }
            }

            return pc;
        }

        /// <summary>
        /// Convert the content into its XML representation.
        /// </summary>
        /// <param name="document">Owner of the nodes.</param>
        /// <returns>The XmlNode object representing the content.</returns>
        public XmlNode ToXml(XmlDocument document)
        {
            XmlElement sessionNode = document.CreateElement("TherapySession");
            sessionNode.SetAttribute("Date", this.startSessionTime.ToString("s"));
            sessionNode.SetAttribute("SessionID", this.sessionID.ToString());
            sessionNode.SetAttribute("TherapyMode", this.therapyMode.ToString());
            sessionNode.SetAttribute("TherapyModeVariant", this.therapyModeVariant.ToString());
            // Written in TimeSpan's default format, for example 07:30:00. An unset duration shows
            // as the TimeSpan.MinValue text.
            sessionNode.SetAttribute("SessionDuration", this.duration.ToString());
            sessionNode.SetAttribute("StartCondition", this.startCondition.ToString());
            sessionNode.SetAttribute("StopCondition", this.stopCondition.ToString());
            // Lower-cased so the value reads "true" or "false" rather than .NET's "True" or
            // "False".
            sessionNode.SetAttribute("HasPeriodicData", this.hasPeriodicData.ToString().ToLower());

            if (this.DeviceSpecificTherapySessionData != null)
            {
                XmlNode deviceSpecificTherapyDataNode = this.DeviceSpecificTherapySessionData.ToXml(document);
                sessionNode.AppendChild(deviceSpecificTherapyDataNode);
            }

            // The EventLog and PatientConnections elements are always written, with Count="0" when
            // empty.
            XmlElement eventLogNode = document.CreateElement("EventLog");
            eventLogNode.SetAttribute("Count", this.EventLog.Count.ToString());
            sessionNode.AppendChild(eventLogNode);
            foreach (DeviceEvent log in this.eventLog)
            {
                XmlNode eventEntryNode = log.ToXml(document);
                eventLogNode.AppendChild(eventEntryNode);
            }

            XmlElement connectionsNode = document.CreateElement("PatientConnections");
            connectionsNode.SetAttribute("Count", this.patientConnections.Count.ToString());
            sessionNode.AppendChild(connectionsNode);
            foreach (PatientConnection connection in this.patientConnections)
            {
                XmlNode connectionNode = connection.ToXml(document);
                connectionsNode.AppendChild(connectionNode);
            }

            if (this.sessionStatistics != null)
            {
                // Each statistic writes its own element directly under the session node, without a
                // wrapper element.
                foreach (SessionStatisticData stats in this.sessionStatistics)
                {
                    sessionNode.AppendChild(stats.ToXml(document));
                }
            }

            // The Prescription element is left out when the dictionary is null or empty. Settings
            // are written in the dictionary's enumeration order.
            if (this.prescription != null && this.prescription.Count > 0)
            {
                XmlElement prescriptionNode = document.CreateElement("Prescription");
                sessionNode.AppendChild(prescriptionNode);
                foreach (string type in this.prescription.Keys)
                {
                    XmlElement prescriptionSettingNode = document.CreateElement("PrescriptionSetting");
                    prescriptionSettingNode.SetAttribute("SettingType", type);
                    prescriptionSettingNode.SetAttribute("SettingValue", this.prescription[type]);
                    prescriptionNode.AppendChild(prescriptionSettingNode);
                }
            }

            return sessionNode;
        }
    }
}
