using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace SybeVan.ImageManager.Interface.Cloud
{
	[ServiceContract]
    public interface ICloudService
    {
        [OperationContract]
        [WebInvoke(Method="POST", UriTemplate="/upload/credentials/",
        RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        TempCloudCreds RequestTempCreds(IdentificationData data);

        [OperationContract]
        [WebGet(UriTemplate="/upload/lastfile/?username={username}&machineID={machineID}&password={password}" +
                        "&fileSetGuid={chainGuid}", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        string GetLastSentFileInChain(string username, string machineID, string password, string chainGuid);

        [OperationContract]
        [WebInvoke(Method="PUT", UriTemplate="/upload/generation/",
        RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void SignalSetComplete(SetCompleteData scd);

        [OperationContract]
        [WebGet(UriTemplate="/upload/generation/?username={username}&machineID={machineID}&password={password}",
        ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        List<string> GenerationsToResignal(string username, string machineID, string password);

        [OperationContract]
        [WebInvoke(Method="PUT", UriTemplate="/upload/image/",
        RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void SignalFileSent(FileSentData data);

        [OperationContract]
        [WebInvoke(Method="POST", UriTemplate="/upload/image/",
        RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void SignalFileSending(FileSendingData data);

        [OperationContract]
        [WebGet(UriTemplate="/upload/candelete/?username={username}&machineID={machineID}&password={password}" +
                        "&fileGuid={fileGuid}", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        bool SafeToDelete(string username, string machineID, string password, string fileGuid);

        [OperationContract]
        [WebGet(UriTemplate="/upload/deleted/?username={username}&machineID={machineID}&password={password}" +
                        "&volumeGuid={volumeGuid}", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        bool VolumeDeleted(string username, string machineID, string password, string volumeGuid);

        [OperationContract]
        [WebGet(UriTemplate="/upload/image/?username={username}&machineID={machineID}&password={password}",
        ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        List<string> FilesToResend(string username, string machineID, string password);

        [OperationContract]
        [WebInvoke(Method="POST", UriTemplate="/agent/",
        RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        object CreateAgent(CreateAgentData data);

        [OperationContract]
        [WebInvoke(Method="DELETE", UriTemplate="/agent/?username={username}&password={password}&machineID={machineID}",
        RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void DeleteAgent(string password, string username, string machineID);

        [OperationContract]
        [WebInvoke(Method="POST", UriTemplate="/account/verify/",
        RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void VerifyCredentials(CredentialsVerificationData data);

        [OperationContract]
        [WebInvoke(Method="POST", UriTemplate="/seed/status/",
        RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void UpdateSeedStatus(SeedStatusUpdate update);
    }

    public enum SeedStatus
    {
        Requested = 10,
        Shipped = 20,
        Transferring = 30,
        Prepared = 40,
        Received = 50,
        Seeding = 60,
        Complete = 70
    }

}
