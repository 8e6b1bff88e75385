/*
 * Defines the JSON shapes and the WCF REST contract for uploading backup image files to the cloud
 * service, plus an XML-serialized CloudLocator. Several upload operations share a path and are
 * told apart by HTTP verb. On /upload/image/, POST announces a file about to be sent, PUT reports
 * a sent file and GET lists files to resend. On /upload/generation/, PUT marks a set complete and
 * GET lists generations to signal again. Most requests identify the caller by username, password
 * and machine id, either as JSON body members or as query parameters. Agent creation and deletion,
 * credential checks and seed status updates use their own paths.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace SybeVan.ImageManager.Interface.Cloud
{
    /// <summary>
    /// Describes the layout of the request and return objects for saving ssh and valid folder information
    /// </summary>
    [XmlRoot(ElementName="CloudLocator")]
    [Serializable]
    public class CloudLocator
    {
        /// <summary>
        /// XmlSerializer needs this parameterless constructor. Starting each property at an empty
        /// string rather than null means each attribute is still written, with an empty value, when
        /// it was never set.
        /// </summary>
        public CloudLocator()
        {
            Endpoint = string.Empty;
            Id = string.Empty;
            Key = string.Empty;
        }

        [XmlAttribute(AttributeName = "Endpoint")]
        public string Endpoint { get; set; }

        [XmlAttribute(AttributeName="Id")]
        public string Id { get; set; }

        [XmlAttribute(AttributeName = "Key")]
        public string Key { get; set; }
    }

    /// <summary>
    /// Upload status update.
    /// </summary>
    [DataContract]
    public class SeedStatusUpdate
    {
        [DataMember(Name = "username")]
        public string Username;
        [DataMember(Name = "machineID")]
        public string MachineID;
        /// <summary>
        /// The drive serial travels as an int under driveSerial, so a serial containing letters or
        /// leading zeros cannot be carried.
        /// </summary>
        [DataMember(Name="driveSerial")]
        public int DriveSerialNumber;
        /// <summary>
        /// The JSON serializer writes an enum as its numeric value, so Status is sent as a number
        /// from 10 to 70, not as a name.
        /// </summary>
        [DataMember(Name = "status")] 
        public SeedStatus Status;
    }

    /// <summary>
    /// Common data
    /// </summary>
    [DataContract]
    public class IdentificationData
    {
        [DataMember(Name = "username")]
        public string Username;
        [DataMember(Name = "password")] 
        public string PasswordMd5;
        [DataMember(Name = "machineID")] 
        public string MachineId;
        [DataMember(Name = "version")] 
        public string ImageManagerVersion;
    }

    /// <summary>
    /// Describes the layout of the request and return objects for verifying username and password
    /// </summary>
    [DataContract]
    public class CredentialsVerificationData
    {
        /// <summary>
        /// The username
        /// </summary>
        [DataMember(Name = "username")]
        public string Username;
        /// <summary>
        /// The MD5 hashed password
        /// </summary>
        [DataMember(Name = "password")] 
        public string PasswordMd5;
    }

    /// <summary>
    /// Describes the layout of the response from the AuthenticateAgent method
    /// </summary>
    [DataContract]
    public class TempCloudCreds
    {
        /// <summary>
        /// The JSON keys differ from the fields: host, user, password and available map to
        /// Hostname, Username, Password and SpaceRemainingGB. The last is a double, so fractional
        /// amounts survive.
        /// </summary>
        [DataMember(Name = "host")] 
        public string Hostname;
        [DataMember(Name = "user")] 
        public string Username;
        [DataMember(Name = "password")] 
        public string Password;
        [DataMember(Name = "available")] 
        public double SpaceRemainingGB;
    }

    /// <summary>
    /// Describes the layout of the request and return objects for telling the CGI two transfers completed
    /// </summary>
    [DataContract]
    public class FileSentData
    {
        [DataMember(Name = "username")]
        public string Username;
        [DataMember(Name = "password")] 
        public string PasswordMd5;
        [DataMember(Name = "machineID")] 
        public string MachineId;
        /// <summary>
        /// The sent file is identified by this GUID string. FileSendingData has no such member, so
        /// the POST message carries a name and a size while the PUT message carries a GUID.
        /// </summary>
        [DataMember(Name = "fileGUID")] 
        public string FileGuid;
        [DataMember(Name = "imagePassword")] 
        public string ImagePassword;
    }

    /// <summary>
    /// Describes the layout of the request and return objects for registering a transfer beginning
    /// </summary>
    [DataContract]
    public class FileSendingData
    {
        [DataMember(Name = "username")]
        public string Username;
        [DataMember(Name = "password")] 
        public string PasswordMd5;
        [DataMember(Name = "machineID")] 
        public string MachineId;
        [DataMember(Name = "filename")] 
        public string FileName;
        /// <summary>
        /// Size is a long, so values above int.MaxValue (2,147,483,647) still fit.
        /// </summary>
        [DataMember(Name = "size")] 
        public long Size;
    }

    /// <summary>
    /// Describes the layout of the request and return objects for telling the backend that all transfers have finished
    /// </summary>
    [DataContract]
    public class SetCompleteData
    {
        [DataMember(Name = "username")]
        public string Username;
        [DataMember(Name = "password")] 
        public string PasswordMd5;
        [DataMember(Name = "machineID")] 
        public string MachineId;
        [DataMember(Name = "genID")] 
        public string GenId;
        [DataMember(Name = "numFiles")] 
        public int NumVolumes;
    }

    /// <summary>
    /// Describes the layout of the request and return objects for creating a cloud agent
    /// </summary>
    [DataContract]
    public class CreateAgentData
    {
        [DataMember(Name = "username")]
        public string Username;
        [DataMember(Name = "password")] 
        public string PasswordMd5;
        [DataMember(Name = "machineID")] 
        public string MachineId;
        [DataMember(Name = "hostname")] 
        public string Hostname;
        [DataMember(Name = "quota")] 
        public int Quota;
        [DataMember(Name = "accountType")] 
        public int AccountType;
    }

	[ServiceContract]
    public interface ICloudService
    {
        [OperationContract]
        [WebInvoke(Method="POST", UriTemplate="/upload/credentials/",
        RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        TempCloudCreds RequestTempCreds(IdentificationData data);

        /// <summary>
        /// The query key is fileSetGuid but the template variable is chainGuid, so the chainGuid
        /// argument fills fileSetGuid: a call with chainGuid X requests &amp;fileSetGuid=X. The
        /// reply is a bare JSON string.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate="/upload/lastfile/?username={username}&machineID={machineID}&password={password}" +
                        "&fileSetGuid={chainGuid}", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        string GetLastSentFileInChain(string username, string machineID, string password, string chainGuid);

        /// <summary>
        /// Uses PUT on the same path that GenerationsToResignal reads with GET; the body is a
        /// SetCompleteData.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method="PUT", UriTemplate="/upload/generation/",
        RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void SignalSetComplete(SetCompleteData scd);

        [OperationContract]
        [WebGet(UriTemplate="/upload/generation/?username={username}&machineID={machineID}&password={password}",
        ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        List<string> GenerationsToResignal(string username, string machineID, string password);

        /// <summary>
        /// This PUT shares /upload/image/ with the POST in SignalFileSending and the GET in
        /// FilesToResend, so changing this template or verb can move it onto one of the others.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method="PUT", UriTemplate="/upload/image/",
        RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void SignalFileSent(FileSentData data);

        [OperationContract]
        [WebInvoke(Method="POST", UriTemplate="/upload/image/",
        RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void SignalFileSending(FileSendingData data);

        /// <summary>
        /// SafeToDelete and VolumeDeleted each return a bare JSON boolean and take all input from
        /// query parameters, with no request body.
        /// </summary>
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

        /// <summary>
        /// Declared to return object, so this contract leaves the shape of the reply open.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method="POST", UriTemplate="/agent/",
        RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        object CreateAgent(CreateAgentData data);

        /// <summary>
        /// The parameters are listed password first, but the template binds them by name, so each
        /// value is still sent under its own query key. The DELETE request has no body.
        /// </summary>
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

    /// <summary>
    /// Values step by ten from Requested to Complete in the order listed. They travel as numbers,
    /// so changing a value changes what is sent.
    /// </summary>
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
