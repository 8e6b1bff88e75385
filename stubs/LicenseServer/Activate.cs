// Stand-in for the licence/activation web service behind the client's ActivationWebService proxy
// (the Activate class AgentLicensingForm calls). The real server can't be had; this one answers
// in-process and refuses every request: it grants no licence, so a LicenseResult never carries
// licence XML, only the refusal message. Compiled into the client (002) by its project file.
using System;
using System.ComponentModel;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client.ActivationWebService
{
    /// <summary>
    /// The licence server's answer: the licence XML for the agent (none here) and a message.
    /// </summary>
    public class LicenseResult
    {
        public string LicenseXml { get; set; }

        public string Message { get; set; }
    }

    /// <summary>
    /// The activation service. Ping tells whether the service answers for a serial number (this one
    /// always does); GetLicense and GetOemLicense refuse.
    /// </summary>
    public class Activate
    {
        public bool Ping(string serialNumber, IdentityData identity)
        {
            return true;
        }

        public LicenseResult GetLicense(string serialNumber, string userName, string organizationName,
            int jobsUnassigned, int jobsAssignedDelta, int jobsInUse, IdentityData identity, IAgent agent)
        {
            return Refuse(serialNumber);
        }

        public LicenseResult GetOemLicense(string serialNumber, string userName, string organizationName,
            string phoneNumber, string emailAddress, int jobsUnassigned, int jobsAssignedDelta, int jobsInUse,
            IdentityData identity, IAgent agent)
        {
            return Refuse(serialNumber);
        }

        private static LicenseResult Refuse(string serialNumber)
        {
            LicenseResult result = new LicenseResult();
            result.LicenseXml = null;
            result.Message = string.Format(
                "The licence server refused serial number '{0}': no licence was issued.", serialNumber);
            return result;
        }
    }

    /// <summary>
    /// Completion data of the asynchronous MSP licence update the proxy declares a handler for.
    /// </summary>
    public class UpdateImageManagerMSPLicenseCompletedEventArgs : AsyncCompletedEventArgs
    {
        public UpdateImageManagerMSPLicenseCompletedEventArgs(Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
        }
    }
}
