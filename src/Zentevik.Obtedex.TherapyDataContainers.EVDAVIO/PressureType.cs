using System;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    /// <summary>
    /// Enum of Pressure Types as per Jira REFACTOR 3 
    /// Since V-Series uses only 1-3, 
    /// new Auto-SV format types have been added after CPAP settings == 3
    /// </summary>
    [Serializable()]
    public enum PressureType
    {
        /// <summary>
        /// Continous Positive Airway Pressure
        /// </summary>
        cpap = 1,

        /// <summary>
        /// Inspiratory Positive AIrway Pressure Setting
        /// </summary>
        ipap = 2,

        /// <summary>
        /// Expiratory Positive Airway Pressurre
        /// </summary>
        epap = 3
    }
}
