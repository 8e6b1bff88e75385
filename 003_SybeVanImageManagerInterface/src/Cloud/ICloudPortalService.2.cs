using System;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace SybeVan.ImageManager.Interface.Cloud
{
	[ServiceContract]
    public interface ICloudPortalService
    {
        [OperationContract]
        [WebGet(UriTemplate = "/services/account?username={username}&password={password}&locale={locale}",
        RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        AccountServiceInfo GetServiceInfo(string username, string password, string locale);

        [OperationContract]
        [WebGet(UriTemplate = "/services/agent?username={username}&password={password}&managedFolderId={managedFolderId}",
        RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        AgentResult GetAgent(string username, string password, string managedFolderId);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/services/agent",
        RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        AgentResult PostAgent(AgentPostInfo data);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/services/issue",
        RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void PostIssue(IssueReportWrapper issueReport);

        [OperationContract]
        [WebGet(UriTemplate = "/services/accounturl?username={username}&password={password}",
        RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        CloudApiUrlWrapper GetCloudURI(string username, string password);
    }
}
