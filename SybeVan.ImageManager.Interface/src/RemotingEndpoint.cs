using System;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace SybeVan.ImageManager.Interface
{
    public class RemotingEndpoint
    {
        // Some kind of unique uri for the backup agent
        public const string Uri = "ImageManager4";
    }
}
