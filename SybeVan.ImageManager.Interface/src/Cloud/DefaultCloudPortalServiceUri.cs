using System;

namespace SybeVan.ImageManager.Interface.Cloud
{
    /// <summary>
    /// Object to hold connection information to the cloud portal web service
    /// </summary>
    public class DefaultCloudPortalServiceUri : Uri
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DefaultCloudPortalServiceUri()
            : base("https://cloud.portal.example/cloud/")
        {
        }
    }
}
