/*
 * Declares the JSON shapes and the WCF REST contract for the cloud portal. GetServiceInfo returns
 * an AccountServiceInfo holding the account's selectable options and retention defaults. PostAgent
 * sends an AgentPostInfo, which nests an AgentInfo and an optional SeedDriveInfo, and gets back an
 * AgentResult; GetAgent fetches the same AgentResult by managed folder id. PostIssue sends an
 * issue report, and GetCloudURI fetches a URL string. Every operation exchanges JSON and the
 * DataMember names are the JSON keys, so renaming a C# field is harmless while changing a Name
 * changes the wire format.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace SybeVan.ImageManager.Interface.Cloud
{
    /// <summary>
    /// This class represents the startup based data needed for the cloud portal
    /// </summary>
    [DataContract]
    public class AccountServiceInfo
    {
        /// <summary>
        /// Members without a Name serialize under their field name, so ServiceLevels,
        /// CanRequestSeedDrive and the other members of this group appear with capitalized keys,
        /// unlike the camel-case keys used elsewhere.
        /// </summary>
        [DataMember]
        public List<KeyValuePair<int, string>> ServiceLevels;
        [DataMember]
        public bool CanRequestSeedDrive;
        [DataMember]
        public List<KeyValuePair<int, string>> SeedDriveSizesTB;
        [DataMember]
        public List<KeyValuePair<string, string>> ShipToCountryList;
        [DataMember]
        public List<string> Alerts;

        #region Retention days defaults

        /// <summary>
        /// These three are renamed to camel case and use the same keys as the matching retention
        /// fields of AgentInfo.
        /// </summary>
        [DataMember(Name = "dailyRetention")]
        public int DailyRetention;
        [DataMember(Name = "weeklyRetention")]
        public int WeeklyRetention;
        [DataMember(Name = "deleteRetention")]
        public int DeleteRetention;

        #endregion
    }

    [DataContract]
    public class AgentPostInfo
    {
        /// <summary>
        /// The constructor fills every member except ReplicateOnlyCollapses, which stays false
        /// unless it is assigned afterwards.
        /// </summary>
        public AgentPostInfo(string username, string passwordMd5, AgentInfo agentInfo, bool shipSeedDrive, SeedDriveInfo seedDriveData, string assetTag, string productKey) 
        {
            Username = username;
            PasswordMd5 = passwordMd5;
            Agent = agentInfo;
            ShipSeedDrive = shipSeedDrive;
            SeedDriveData = seedDriveData;
            AssetTag = assetTag;
            ProductKey = productKey;
        }

        [DataMember(Name = "username")]
        public string Username;
        /// <summary>
        /// Sent under the key password; this class carries whatever string the caller supplies and
        /// does no hashing itself.
        /// </summary>
        [DataMember(Name = "password")]
        public string PasswordMd5;
        [DataMember(Name = "agent")]
        public AgentInfo Agent;
        [DataMember(Name = "shipSeedDrive")]
        public bool ShipSeedDrive;
        [DataMember(Name = "seedDriveData")]
        public SeedDriveInfo SeedDriveData;
        [DataMember(Name = "replicateOnlyCollapses")]
        public bool ReplicateOnlyCollapses;
        [DataMember(Name="assetTag")]
        public string AssetTag;
        [DataMember(Name = "productKey")]
        public string ProductKey;
    }

    [DataContract]
    public class AgentResult
    {
        /// <summary>
        /// The field name is lower case, so the JSON key is agent; the declared type
        /// RequestedAgentInfo lets the response carry replicateOnlyCollapses along with the
        /// AgentInfo keys.
        /// </summary>
        [DataMember]
        public RequestedAgentInfo agent;
    }

    [DataContract]
    public class CloudApiUrlWrapper
    {
        [DataMember(Name = "CloudApiUrl")]
        public string CloudApiUrl;
    }

    [SuppressMessage( "Microsoft.Design", "CA1039:ListsAreStronglyTyped", Justification = "In an emergency, 'object' can be passed in, and it will serialize correctly" )]
    [DataContract]
    public class AgentInfo
    {
        #region Constructor
        /// <summary>
        /// The empty-Guid text and the -1 defaults apply only to objects built in code. The data
        /// contract serializers do not run constructors, so fields missing from incoming JSON
        /// deserialize as null and 0 instead.
        /// </summary>
        public AgentInfo()
        {
            ManagedFolderId = Guid.Empty.ToString();
            AgentName = string.Empty;
            ServiceLevel = -1;
            DailyRetention = -1;
            WeeklyRetention = -1;
            DeleteRetention = -1;
        }
        #endregion

        #region DataMembers

        [DataMember(Name = "managedFolderId")]
        public string ManagedFolderId;

        [DataMember(Name = "agentName")]
        public string AgentName;

        [DataMember(Name = "canChangeSL")]
        public bool CanChangeServiceLevel;

        [DataMember(Name = "serviceLevel")]
        public int ServiceLevel;

        [DataMember(Name = "dailyRetention")]
        public int DailyRetention;
        [DataMember(Name = "weeklyRetention")]
        public int WeeklyRetention;
        [DataMember(Name = "deleteRetention")]
        public int DeleteRetention;

        #endregion
    }

    [DataContract]
    public class RequestedAgentInfo : AgentInfo
    {
        /// <summary>
        /// In this contract RequestedAgentInfo appears only in AgentResult; a request sends the
        /// same flag on AgentPostInfo instead.
        /// </summary>
        [DataMember(Name = "replicateOnlyCollapses")]
        public bool ReplicateOnlyCollapses;
    }

    /// <summary>
    /// Describes the layout of the request and return objects for saving the seed drive information
    /// </summary>
    [DataContract]
    [Serializable]
    [System.ComponentModel.TypeConverterAttribute(typeof(SybeVan.ImageManager.Interface.Cloud.SeedDriveInfoTypeConverter))]
    public class SeedDriveInfo
    {
        [DataMember(Name = "name")]
        public string CustomerName;
        [DataMember(Name = "companyName")]
        public string CompanyName;
        /// <summary>
        /// Address1 and Address2 map to postalAddress and postalAddress2, and CustomerName maps to
        /// name, so in this class the JSON keys do not follow the field names.
        /// </summary>
        [DataMember(Name = "postalAddress")]
        public string Address1;
        [DataMember(Name = "postalAddress2")]
        public string Address2;
        [DataMember(Name = "city")]
        public string City;
        [DataMember(Name = "state")]
        public string State;
        [DataMember(Name = "postalCode")]
        public string PostalCode;
        [DataMember(Name = "country")]
        public string Country;
        [DataMember(Name = "phone")]
        public string Phone;
        [DataMember(Name = "driveSize")]
        public int DriveSizeTB;
    }

    /// <summary>
    /// Describes the layout of the request and return objects for creating an issue report
    /// </summary>
    [DataContract]
    public class IssueReport
    {
        [DataMember(Name = "username")]
        public string Username;
        [DataMember(Name = "managedFolderId")]
        public string ManagedFolderId;
        [DataMember(Name = "description")]
        public string Description;
    }

    [DataContract]
    public class IssueReportWrapper
    {
        /// <summary>
        /// WebInvoke defaults to a bare body, so this wrapper object is itself the request body and
        /// supplies the outer issue key around the report.
        /// </summary>
        [DataMember(Name = "issue")]
        public IssueReport IssueReport;
    }

	/// <summary>
	/// Each UriTemplate variable is bound by name to the method parameter of the same name and
	/// escaped into the query string; the GET operations carry username and password there and send
	/// no body.
	/// </summary>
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

        /// <summary>
        /// The return type is void, so the reply has no body to deserialize and only the HTTP
        /// status reports the outcome.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/services/issue",
        RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void PostIssue(IssueReportWrapper issueReport);

        /// <summary>
        /// The URL comes back wrapped in an object with a single CloudApiUrl key, not as a bare
        /// JSON string.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "/services/accounturl?username={username}&password={password}",
        RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        CloudApiUrlWrapper GetCloudURI(string username, string password);
    }
}
