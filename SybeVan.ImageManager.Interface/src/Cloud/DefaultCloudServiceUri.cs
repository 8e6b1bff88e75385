using System;

namespace SybeVan.ImageManager.Interface.Cloud
{
    /// <summary>
    /// Object to hold connection information to the cloud service
    /// </summary>
    public class DefaultCloudServiceUri : Uri
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DefaultCloudServiceUri()
            : base("https://cloudservices.example/api/v1/")
        {
        }
    }
}
