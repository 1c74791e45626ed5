using System;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
	/// <summary>
	/// The Raw Therapy Data container for Merlin therapy data.
	/// </summary>
	public class PatientTherapyDeviceDataRaw                        
	{
        #region Variables
        /// <summary>
        /// Holds the stored therapy data type.
        /// </summary>
        private Base.StoredTherapyDataTypes storedTherapyDataType;

        #endregion

        #region Public PatientTherapyDeviceDataRaw Properties

        /// <summary>
        /// Field which stored properties of PatientTherapyDeviceData type.
        /// </summary>
        public PatientTherapyDeviceData EVDAVIO { get; set; }

        /// <summary>
        /// Stored Therapy Data Type
        /// </summary>
        public Base.StoredTherapyDataTypes StoredTherapyDataType
        {
            get
            {
                // Before any assignment this returns the enum's default value, which the setter
                // has never checked.
                return this.storedTherapyDataType;
            }
            set
            {
                // Only these four types are accepted. Any other value throws a plain
                // System.Exception and leaves the previous value unchanged.
                switch (value)
                {
                    case Base.StoredTherapyDataTypes.Merlin:
                    case Base.StoredTherapyDataTypes.REMStar:
                    case Base.StoredTherapyDataTypes.Simplus:
                    case Base.StoredTherapyDataTypes.System60Series:
                        storedTherapyDataType = value;
                        break;
                    default:
                        throw new System.Exception("Invalid therapy type assignment to the PatientTherapyDeviceDataRaw class.");
                }
            }
        }


        /// <summary>
        /// The array reference is stored as given and not copied, so later writes by the caller
        /// show up here.
        /// </summary>
        public byte[] RawTherapyData { get; set; }

        public Base.TransportTypes TransportType { get; set; }

        public int InteractionID { get; set; }

        public string SerialNumber { get; set; }

        /// <summary>
        /// Model number property to hold a devices model number. 
        /// </summary>
        public string ModelNumber { get; set; }

        /// <summary>
        /// Device firmware version property to hold a devices firmware version 
        /// </summary>
        public string DeviceFirmwareVersion { get; set; }

        public string ModemEncoreID { get; set; }

        /// <summary>
        /// Indicates if the download is suspect or not.
        /// </summary>
        public bool DownloadIsSuspect { get; set; }
        #endregion

    }
}
