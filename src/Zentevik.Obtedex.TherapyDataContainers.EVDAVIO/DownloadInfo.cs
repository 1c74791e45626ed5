namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    using System;
    using System.Collections.Generic;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Events;
    using System.Xml;

    /// <summary>
    /// Holds an object containing data from a single interaction
    /// </summary>
    [Serializable]
    public class DownloadInfo : Encore.Logger.IXmlDebug
    {
        /// <summary>
        /// Dependent Informations for the EVDAVIO.
        /// </summary>
        private PatientTherapyDeviceData evdavio;

        /// <summary>
        /// The set of questions and answers that came from the adam patient set
        /// </summary>
        private QuestionnairesData questionnaireData;

        /// <summary>
        /// When this is null ToXml writes no DeviceDiagnostics element. An empty list still writes
        /// one with Count="0" and no children.
        /// </summary>
        private List<DeviceDiagnostic> deviceDiagnostics;

        /// <summary>
        /// Patient ID.
        /// </summary>
        private int patientId;

        /// <summary>
        /// hold the interactionGuid
        /// </summary>
        private Guid interactionGuid;

        /// <summary>
        /// holds the interaction date for this interaction object
        /// </summary>
        private DateTime interactionDate;

        /// <summary>
        /// The GUID of the user who performed this interaction
        /// </summary>
        private Guid createdGuid;

        /// <summary>
        /// lastupdatetime of the interaction that is downloaded
        /// </summary>
        private DateTime? lastUpdateTime;

        /// <summary>
        /// This could be an ID of a physician in PACE DB or a patient in Zentevik Library (Edict or Navigator)
        /// and is always associated with a device
        /// </summary>
        private string entityId;

        /// <summary>
        /// data base id of the interaction in PACE
        /// </summary>
        private int interactionId;

        /// <summary>
        /// Initializes a new instance of the DownloadInfo class
        /// </summary>
        /// <remarks>This is the constructor that is primarily used when running Viewer Standalone</remarks>
        /// <param name="evdavio">PatientTherapyDeviceData.</param>
        public DownloadInfo(PatientTherapyDeviceData evdavio)
        {
            // The reference is stored as given, and null is accepted. ToXml then skips the device
            // section.
            this.evdavio = evdavio;
        }

        /// <summary>
        /// Initializes a new instance of the DownloadInfo class
        /// </summary>
        /// <remarks>This is the constructor that is primarily used when running Viewer Standalone</remarks>
        /// <param name="evdavio">PatientTherapyDeviceData.</param>
        /// <param name="questionnaires">QuestionnairesData</param>
        public DownloadInfo(PatientTherapyDeviceData evdavio, QuestionnairesData questionnaires)
        {
            // Either argument may be null. ToXml writes only the sections whose field is set.
            this.evdavio = evdavio;
            this.questionnaireData = questionnaires;
        }

        /// <summary>
        /// Initializes a new instance of the DownloadInfo class
        /// </summary>
        public DownloadInfo()
        {
        }

        /// <summary>
        /// Gets or sets PatientTheraphyDeviceData. which include all the device related dependencies
        /// </summary>
        public PatientTherapyDeviceData EVDAVIO
        {
            get
            {
                return this.evdavio;
            }

            set
            {
                this.evdavio = value;
            }
        }

        /// <summary>
        /// Gets or sets the list of questions and answers that came from the adam patient set
        /// </summary>
        public QuestionnairesData PatientQuestionnaires
        {
            get
            {
                return this.questionnaireData;
            }

            set
            {
                this.questionnaireData = value;
            }
        }

        /// <summary>
        /// Gets or sets DeviceDiagnostics associated with an interaction.
        /// </summary>
        public List<DeviceDiagnostic> DeviceDiagnostics
        {
            get
            {
                return this.deviceDiagnostics;
            }

            set
            {
                this.deviceDiagnostics = value;
            }
        }

        /// <summary>
        /// Gets or sets Header Informations about the Patient Download.
        /// </summary>
        public int PatientId
        {
            get
            {
                return this.patientId;
            }

            set
            {
                this.patientId = value;
            }
        }

        /// <summary>
        /// Gets or sets Guid is Header information about the Patient
        /// </summary>
        public Guid InteractionGuid
        {
            get
            {
                return this.interactionGuid;
            }

            set
            {
                this.interactionGuid = value;
            }
        }

        /// <summary>
        /// Gets or sets interactionDate.
        /// </summary>
        public DateTime InteractionDate
        {
            get
            {
                return this.interactionDate;
            }

            set
            {
                this.interactionDate = value;
            }
        }

        /// <summary>
        /// Gets or sets GUID of the user who performed this interaction
        /// </summary>
        public Guid CreatedByGuid
        {
            get
            {
                return this.createdGuid;
            }

            set
            {
                this.createdGuid = value;
            }
        }

        /// <summary>
        /// Gets or sets lastupdatetime of the interaction that is downloaded
        /// </summary>
        public DateTime? LastUpdateTime
        {
            get
            {
                return this.lastUpdateTime;
            }

            set
            {
                this.lastUpdateTime = value;
            }
        }

        /// <summary>
        /// Gets or sets the ID for the Entity that is associated with an interaction, such as the referring physician
        /// </summary>
        public string EntityId
        {
            get
            {
                return this.entityId;
            }

            set
            {
                this.entityId = value;
            }
        }

        /// <summary>
        /// Gets or sets interactionId - from the database
        /// </summary>
        public int InteractionId
        {
            get
            {
                return this.interactionId;
            }

            set
            {
                this.interactionId = value;
            }
        }

        /// <summary>
        /// Returns an xml representation of the downloadInfo class.  This method
        /// is primarily used for debug purposes.
        /// </summary>
        /// <param name="document">XMl document.</param>
        /// <returns>An xml representation of this object.</returns>
        public virtual XmlNode ToXml(XmlDocument document)
        {
            XmlElement ret = document.CreateElement("DownloadInfo");
            // With the parameterless constructor and no setters called, the output is just
            // <DownloadInfo PatientId="0"/>.
            ret.SetAttribute("PatientId", this.patientId.ToString());
            //interactionGuid needs to be excluded as we cant guarantee that it will be the same when running through Therapy Data Viewer
            
            if (this.evdavio != null)
            {
                // The child is built from the same document, so AppendChild accepts it. A node
                // from another document would throw.
                ret.AppendChild(this.evdavio.ToXml(document));
            }

            // Questionnaire output comes after the device data, and element order follows these
            // checks.
            if(this.questionnaireData != null)
            {
                ret.AppendChild(this.questionnaireData.ToXml(document));
            }

            if (this.deviceDiagnostics != null)
            {
                XmlElement diagnostics = document.CreateElement("DeviceDiagnostics");

                // Count is taken before the loop, so it matches the number of children written,
                // e.g. 3 diagnostics give Count="3" and three child nodes.
                diagnostics.SetAttribute("Count", this.deviceDiagnostics.Count.ToString());
                foreach (var diag in this.deviceDiagnostics)
                {
                    // A null entry in the list would throw here, because the nested ToXml is
                    // called on each element without a check.
                    var diagNode = diag.ToXml(document);
                    diagnostics.AppendChild(diagNode);
                }

                ret.AppendChild(diagnostics);
            }
            // Properties above are plain pass-through with no validation, so this output reflects
            // whatever values were last assigned.
            return ret;
        }
    }
}
