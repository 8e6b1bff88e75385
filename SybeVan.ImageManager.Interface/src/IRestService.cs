/*
 * Declares the agent's HTTP interface as a WCF service contract. Each operation pairs a verb and a
 * URI template with a method; the web HTTP stack sends matching requests to the implementing
 * class, binds template variables to parameters and serializes the return value. Routes form a
 * tree. Agent settings, events, folders, locations and a few global reports sit at the top, and
 * replication targets, head-start jobs and their targets are nested under a folder id. Identifiers
 * arrive as string path segments that the implementation must parse, while creating calls return
 * new ids as Guids. Nearly every route exchanges JSON.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace SybeVan.ImageManager.Interface
{
    /// <summary>
    /// A method becomes reachable only through this attribute together with OperationContract on
    /// the method itself. A method without OperationContract gets no route even if it carries a
    /// WebGet or WebInvoke attribute.
    /// </summary>
    [ServiceContract]
    public interface IRestService
    {
        //status
        [WebGet(UriTemplate = "endpoints/")]
        [OperationContract]
        List<EndpointDescription> GetAllEndpoints();

        /// <summary>
        /// Unlike endpoints/, which names no format and so falls back to the behavior's default
        /// response format, this route and those below ask for JSON explicitly. RequestFormat has
        /// no effect on GET routes, because they carry no body.
        /// </summary>
        [WebGet(UriTemplate = "all/status/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        AllStatusReport GetAllStatus();

        /// <summary>
        /// The order of OperationContract and the web attribute does not matter; both placements
        /// appear throughout this contract.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "all/info/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        AllInfoReport GetAllInfo();

        /// <summary>
        /// Agent-wide activity list. The per-folder list lives at folder/{fid}/activity/.
        /// </summary>
        [WebGet(UriTemplate = "activity/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        List<Activity> GetAllActivities();

        //agent
        [WebGet(UriTemplate = "agent/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        ProductInfo GetVersion();

        /// <summary>
        /// GET and PUT on agent/license/ share one template and are told apart only by the HTTP
        /// verb.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "agent/license/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        LicenseData GetLicense();

        /// <summary>
        /// With the default Bare body style, the request body is the LicenseData JSON object
        /// itself, and the string result goes back as a JSON string.
        /// </summary>
        [WebInvoke(Method = "PUT", UriTemplate = "agent/license/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        string UpdateLicense(LicenseData licenseData);

        /// <summary>
        /// Same read and replace pair as the license, here for notification settings.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "agent/notification/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        NotificationSettings GetNotificationSettings();

        /// <summary>
        /// The body is the bare NotificationSettings object. The void result means the response
        /// carries no body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "agent/notification/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        void UpdateNotificationSettings(NotificationSettings notificationSettings);

        /// <summary>
        /// An action route: POST with no parameters and no result, so neither the request nor the
        /// response needs a body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "agent/notification/testemail/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        void SendTestNotificationEmail();

        /// <summary>
        /// Two body parameters cannot both be the bare body, so the request is wrapped. The JSON
        /// body must be an object with members named oldPassword and newPassword. Only the request
        /// is wrapped, and the void response has no body.
        /// </summary>
        [WebInvoke(Method = "PUT", UriTemplate = "agent/password/", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        void UpdatePassword(string oldPassword, string newPassword);

        /// <summary>
        /// POST here starts work rather than creating a resource, and no new id is returned.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "agent/process/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        void StartProcessing();

        /// <summary>
        /// The bare body is a JSON array of GUID strings, bound straight to folderIds.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "agent/process/folders/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        void StartProcessingFolders(Guid[] folderIds);

        /// <summary>
        /// Agent settings follow the same GET and PUT pairing on one URI as the license and
        /// notification routes.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "agent/settings/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        AgentSettings GetAgentSettings();

        /// <summary>
        /// The body is the bare AgentSettings object.
        /// </summary>
        [WebInvoke(Method = "PUT", UriTemplate = "agent/settings/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        void UpdateAgentSettings(AgentSettings settings);

        /// <summary>
        /// The status is returned as a single JSON string, not as a structured report.
        /// </summary>
        [WebGet(UriTemplate = "agent/status/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        string GetAgentStatus();


        //event
        [WebGet(UriTemplate = "event/newest/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        AgentEvent GetNewestEvent();

        /// <summary>
        /// Together with event/newest/, this takes no parameters and returns a single event.
        /// </summary>
        [WebGet(UriTemplate = "event/oldest/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        AgentEvent GetOldestEvent();

        /// <summary>
        /// eventid is bound by name from the final path segment and arrives as a string, as every
        /// path variable does in these templates.
        /// </summary>
        [WebGet(UriTemplate = "event/after/{eventid}", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        Queue<AgentEvent> GetEventAfter(string eventid);

        //folder
        [WebGet(UriTemplate = "folderids/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        List<Guid> GetManagedFolderIds();

        /// <summary>
        /// folderids/ returns only ids; this route returns the full ManagedFolder objects.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "folder/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        List<ManagedFolder> GetManagedFolders();

        /// <summary>
        /// Creates a folder from the bare ManagedFolder body and returns its Guid. The folder
        /// routes below take that same id back as the text of the {fid} segment.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "folder/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        Guid AddManagedFolder(ManagedFolder mf);

        /// <summary>
        /// The path comes from the query string instead of a path segment, so it can hold
        /// characters such as slashes that would otherwise split a segment.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "folderpath/?path={encodedPath}", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        ManagedFolder GetManagedFolderFromPath(string encodedPath);

        /// <summary>
        /// fid is a string here even though folders are created with Guid ids, so the
        /// implementation converts it.
        /// </summary>
        [WebGet(UriTemplate = "folder/{fid}/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        ManagedFolder GetManagedFolder(string fid);

        /// <summary>
        /// fid comes from the URI and mf is the only body parameter, which lets the Bare body style
        /// work.
        /// </summary>
        [WebInvoke(Method = "PUT", UriTemplate = "folder/{fid}/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        void UpdateManagedFolder(string fid, ManagedFolder mf);

        /// <summary>
        /// DELETE on the same template that GET and PUT use for a single folder.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "DELETE", UriTemplate = "folder/{fid}/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        void RemoveManagedFolder(string fid);

        /// <summary>
        /// Status report for one folder. The agent-wide counterpart is all/status/.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "folder/{fid}/status/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        ManagedFolderStatusReport GetManagedFolderStatus(string fid);

        /// <summary>
        /// Lists one folder's activities. The next route picks a single one by its aid.
        /// </summary>
        [WebGet(UriTemplate = "folder/{fid}/activity/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        List<Activity> GetFolderActivities(string fid);

        /// <summary>
        /// Both fid and aid are string path variables, so the activity is addressed through its
        /// folder.
        /// </summary>
        [WebGet(UriTemplate = "folder/{fid}/activity/{aid}/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        Activity GetActivity(string fid, string aid);

        /// <summary>
        /// Consolidation, retention and verification each follow the same pattern under a folder:
        /// GET reads the policy, PUT replaces it at the same URI, and a read-only list of failures
        /// or issues sits beside it.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "folder/{fid}/consolidation/policy/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        ConsolidationPolicy GetConsolidationPolicy(string fid);

        /// <summary>
        /// The body is the bare ConsolidationPolicy object.
        /// </summary>
        [WebInvoke(Method = "PUT", UriTemplate = "folder/{fid}/consolidation/policy/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        void UpdateConsolidationPolicy(string fid, ConsolidationPolicy policy);

        /// <summary>
        /// Read-only. No route in this contract removes or repairs consolidation failures.
        /// </summary>
        [WebGet(UriTemplate = "folder/{fid}/consolidation/failure/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        List<ConsolidationFailure> GetConsolidationFailures(string fid);

        /// <summary>
        /// The retention routes repeat the consolidation pattern.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "folder/{fid}/retention/policy/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        RetentionPolicy GetRetentionPolicy(string fid);

        /// <summary>
        /// The body is the bare RetentionPolicy object.
        /// </summary>
        [WebInvoke(Method = "PUT", UriTemplate = "folder/{fid}/retention/policy/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        void UpdateRetentionPolicy(string fid, RetentionPolicy policy);

        /// <summary>
        /// Retention problems are reported as issues rather than failures, each with its own type.
        /// </summary>
        [WebGet(UriTemplate = "folder/{fid}/retention/issue/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        List<RetentionIssue> GetRetentionIssues(string fid);

        /// <summary>
        /// The verification routes repeat the same policy pattern.
        /// </summary>
        [WebGet(UriTemplate = "folder/{fid}/verification/policy/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        VerificationPolicy GetVerificationPolicy(string fid);

        /// <summary>
        /// The body is the bare VerificationPolicy object.
        /// </summary>
        [WebInvoke(Method = "PUT", UriTemplate = "folder/{fid}/verification/policy/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        void UpdateVerificationPolicy(string fid, VerificationPolicy policy);

        /// <summary>
        /// This contract only lists verification failures; the repair operation is declared on the
        /// verification service interface.
        /// </summary>
        [WebGet(UriTemplate = "folder/{fid}/verification/failure/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        List<VerificationFailure> GetVerificationFailures(string fid);

        /// <summary>
        /// Notifications are listed per folder, but the delete route below addresses each one under
        /// a replication target. A client therefore needs the target id along with each
        /// notification id.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "folder/{fid}/replication/notification/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        List<ReplicationNotification> GetReplicationNotifications(string fid);

        /// <summary>
        /// Three string path variables (folder, target, notification) all have to match for this
        /// DELETE to be routed.
        /// </summary>
        [WebInvoke(Method = "DELETE", UriTemplate = "folder/{fid}/replication/{tid}/notification/{id}/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        void RemoveReplicationNotification(string fid, string tid, string id);

        /// <summary>
        /// Ids only. The next route returns the full ReplicationTarget objects.
        /// </summary>
        [WebGet(UriTemplate = "folder/{fid}/replicationids/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        List<Guid> GetReplicationTargetIds(string fid);

        /// <summary>
        /// Full target objects for one folder.
        /// </summary>
        [WebGet(UriTemplate = "folder/{fid}/replication/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        List<ReplicationTarget> GetReplicationTargets(string fid);

        /// <summary>
        /// fid comes from the path and the bare body is the new target. The returned Guid becomes
        /// the {tid} segment in the routes below.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "folder/{fid}/replication/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        Guid AddReplicationTarget(string fid, ReplicationTarget target);

        /// <summary>
        /// Both ids are bound as strings from the path.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "folder/{fid}/replication/{tid}/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        ReplicationTarget GetReplicationTarget(string fid, string tid);

        /// <summary>
        /// fid and tid come from the path, and the body is the bare ReplicationTarget object.
        /// </summary>
        [WebInvoke(Method = "PUT", UriTemplate = "folder/{fid}/replication/{tid}/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        void UpdateReplicationTarget(string fid, string tid, ReplicationTarget target);

        /// <summary>
        /// DELETE on the same template used to read and update one target.
        /// </summary>
        [WebInvoke(Method = "DELETE", UriTemplate = "folder/{fid}/replication/{tid}/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        void RemoveReplicationTarget(string fid, string tid);

        /// <summary>
        /// Status report for a single target.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "folder/{fid}/replication/{tid}/status/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        ReplicationTargetStatusReport GetReplicationTargetStatus(string fid, string tid);

        /// <summary>
        /// Returns a report grouped by volume, under the recent/ segment.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "folder/{fid}/replication/{tid}/recent/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        ReplicationTargetImagesByVolumeReport GetReplicationTargetRecentStatus(string fid, string tid);

        /// <summary>
        /// from and to are query values bound as raw strings, so parsing them is the
        /// implementation's job. By contrast, folder/{fid}/snapshotsets/ binds its start and end
        /// dates directly to DateTime through the query string converter.
        /// </summary>
        [WebGet(UriTemplate = "folder/{fid}/replication/{tid}/history/?from={from}&to={to}", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        ReplicationTargetHistoryReport GetReplicationTargetHistory(string fid, string tid, string from, string to);

        /// <summary>
        /// Same history report, narrowed by an extra cid path segment. The from and to bounds are
        /// again raw strings.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "folder/{fid}/replication/{tid}/history/{cid}/?from={from}&to={to}", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        ReplicationTargetHistoryReport GetReplicationTargetChainHistory(string fid, string tid, string cid, string from, string to);

        //headstart
        [WebGet(UriTemplate = "folder/{fid}/hsrids/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        List<Guid> GetHeadStartJobIds(string fid);

        /// <summary>
        /// hsrids/ returns only ids; this route returns the full HeadStartJob objects.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "folder/{fid}/hsr/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        List<HeadStartJob> GetHeadStartJobs(string fid);

        /// <summary>
        /// Creates a head-start job under a folder and returns its Guid, which later routes take as
        /// the {jid} segment.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "folder/{fid}/hsr/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        Guid AddHSJob(string fid, HeadStartJob job);

        /// <summary>
        /// The job is addressed by folder and job id, both as strings.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "folder/{fid}/hsr/{jid}/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        HeadStartJob GetHeadStartJob(string fid, string jid);

        /// <summary>
        /// The body is the bare HeadStartJob object; fid and jid come from the path.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "folder/{fid}/hsr/{jid}/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        void UpdateHeadStartJob(string fid, string jid, HeadStartJob target);

        /// <summary>
        /// DELETE on the same template used to read and update one job.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "DELETE", UriTemplate = "folder/{fid}/hsr/{jid}/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        void RemoveHeadStartJob(string fid, string jid);

        /// <summary>
        /// Status report for one head-start job.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "folder/{fid}/hsr/{jid}/status/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        HSRJobStatusReport GetHeadStartJobStatus(string fid, string jid);

        /// <summary>
        /// Head-start target ids come back as strings, while the other id lists return Guid values.
        /// In JSON both appear as text and go into a {tid} segment the same way.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "folder/{fid}/hsr/{jid}/targetids/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        List<string> GetHeadStartTargetIds(string fid, string jid);

        /// <summary>
        /// Full target objects for one job.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "folder/{fid}/hsr/{jid}/target/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        List<HeadStartTarget> GetHeadStartTargets(string fid, string jid);

        /// <summary>
        /// Creates a target under a job and returns its Guid for use as {tid}.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "folder/{fid}/hsr/{jid}/target/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        Guid AddHeadStartTarget(string fid, string jid, HeadStartTarget target);

        /// <summary>
        /// Three nested ids (folder, job, target) locate a single head-start target.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "folder/{fid}/hsr/{jid}/target/{tid}/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        HeadStartTarget GetHeadStartTarget(string fid, string jid, string tid);

        /// <summary>
        /// DELETE on the same template used to read one target.
        /// </summary>
        [WebInvoke(Method = "DELETE", UriTemplate = "folder/{fid}/hsr/{jid}/target/{tid}/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        void RemoveHeadStartTarget(string fid, string jid, string tid);

        /// <summary>
        /// Returns dates as DateTime values; the next route narrows to one day through a path
        /// segment.
        /// </summary>
        [WebGet(UriTemplate = "folder/{fid}/hsr/{jid}/target/{tid}/day/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        List<DateTime> GetUnappliedSnapshotSetDays(string fid, string jid, string tid);

        /// <summary>
        /// The day is bound as a string from the segment named YYYYMMDDThhmmss, so converting it to
        /// a date is left to the implementation.
        /// </summary>
        [WebGet(UriTemplate = "folder/{fid}/hsr/{jid}/target/{tid}/day/{YYYYMMDDThhmmss}/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        List<VolumeSnapshotSet> GetUnappliedSnapshotSetsOn(string fid, string jid, string tid, string YYYYMMDDThhmmss);

        /// <summary>
        /// GET operations cannot take a body parameter, so PUT is used to carry the
        /// VolumeSnapshotSet in the request body while still returning data.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "folder/{fid}/hsr/{jid}/target/{tid}/snapshotset/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        List<VolumeSnapshot> GetSnapshotsInSet(string fid, string jid, string tid, VolumeSnapshotSet snapshotSet);

        /// <summary>
        /// Also PUT with a bare VolumeSnapshot body. Unlike the route above, it returns nothing.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "folder/{fid}/hsr/{jid}/target/{tid}/snapshot/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        void FinalizeHeadStartTarget(string fid, string jid, string tid, VolumeSnapshot snapshot);

        //vsb
        [WebGet(UriTemplate = "folder/{fid}/vsb/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        List<VolumeSnapshotSet> GetBaseSnapshotsets(string fid);

        //snapshotset
        [WebGet(UriTemplate = "folder/{fid}/snapshotsets/?startdate={startDate}&enddate={endDate}", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        List<VolumeSnapshotSet> GetSnapshotSetsInRange(string fid, DateTime startDate, DateTime endDate);

        /// <summary>
        /// Location ids are returned as strings, while AddLocation returns a Guid.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "locationids/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        List<string> GetLocationIds();

        /// <summary>
        /// Full Location objects.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "location/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        List<Location> GetLocations();

        /// <summary>
        /// Creates a location from the bare body and returns the Guid later used as {uid}.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "location/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        Guid AddLocation(Location location);

        /// <summary>
        /// uid is a string path variable.
        /// </summary>
        [WebGet(UriTemplate = "location/{uid}/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        Location GetLocation(string uid);

        /// <summary>
        /// uid comes from the path and the body is the bare Location object.
        /// </summary>
        [WebInvoke(Method = "PUT", UriTemplate = "location/{uid}/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        void UpdateLocation(string uid, Location location);

        /// <summary>
        /// DELETE on the same template used to read and update one location.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "DELETE", UriTemplate = "location/{uid}/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        void RemoveLocation(string uid);

        /// <summary>
        /// Returns the same Location type as location/{uid}/, but from a separate detailed/ route.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "location/{uid}/detailed/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        Location GetLocationWithDetails(string uid);

        /// <summary>
        /// Agent-wide list of running tasks.
        /// </summary>
        [WebGet(UriTemplate = "runningtasks/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        List<ActivityTask> GetRunningTasks();

        /// <summary>
        /// A nested list: each outer entry is itself a list of snapshot sets, the same element
        /// shape that folder/{fid}/vsb/ returns for one folder.
        /// </summary>
        [WebGet(UriTemplate = "vsb/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        List<List<VolumeSnapshotSet>> GetAllBaseSnapshotsets();

        /// <summary>
        /// Warnings across the agent. The next route narrows them to one folder.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "warnings/", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        List<ManagedFolderIssue> GetAllWarnings();

        /// <summary>
        /// Per-folder warnings, returned as the same ManagedFolderIssue type.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "folder/{fid}/warnings", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        List<ManagedFolderIssue> GetFolderWarnings(string fid);

        /// <summary>
        /// As with folderpath/, the path is taken from the query string so that separators inside
        /// it do not split the template's segments.
        /// </summary>
        [WebGet(UriTemplate = "subdirectories/?path={encodedPath}", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        List<string> GetSubdirectories(string encodedPath);
    }
}
