using Zentevik.Obtedex.TherapyDataContainers.Base;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    /// <summary>
    /// Describes where therapy data came from: a source category and a device data source. Both can
    /// be set by any holder of the interface, and IsSourceAble checks them.
    /// </summary>
    public interface IDataSource
    {
        SourceCategories DataSourceCategory
        {
            get;
            set;
        }

        DeviceDataSource DataSource
        {
            get;
            set;
        }
        /// <summary>
        /// Method checks if given class information is correctly filled
        /// and information provided accurate. It checks if proper
        /// data file types are listed and its Crc is provided, if there
        /// is a device data it checks for mode,product type and 
        /// software version. 
        /// </summary>
        /// <returns>Returns Type bool- True is for object with correct information.</returns>
        bool IsSourceAble();
    }


}
