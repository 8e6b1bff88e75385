using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using SybeVan.ImageManager.Interface;

// A few lines through the contracts library: the password hash a client hands to IAgentFactory.Create,
// a property list sent over the wire, and licence data.
class Program
{
    static int Main(string[] args)
    {
        string password = args.Length > 0 ? args[0] : "secret";
        Console.WriteLine("Password hash (MD5, Base64): {0}", new PasswordHash().ComputeAsBase64(password));

        PropertyList props = new PropertyList();
        props["Port"] = 56765;
        props["Drives"] = new List<string> { "C", "D" };
        MemoryStream s = new MemoryStream();
        new DataContractSerializer(typeof(PropertyList)).WriteObject(s, props);
        s.Position = 0;
        PropertyList copy = (PropertyList)new DataContractSerializer(typeof(PropertyList)).ReadObject(s);
        Console.WriteLine("Property list after a round trip: Port={0}, Drives={1}",
            copy.Find("port", 0), string.Join(",", copy.Find("Drives", new List<string>())));

        LicenseData license = new LicenseData();
        Console.WriteLine("Licence without component licences expired: {0}", license.IsExpired);
        license.NetworkJobLicenses = new ComponentLicense("Network", "5:3:2", 1);
        license.FtpJobLicenses = new ComponentLicense("Ftp", "", 0);
        license.ShadowStreamJobLicenses = new ComponentLicense("ShadowStream", null, 0);
        license.HeadStartJobLicenses = new ComponentLicense("HeadStart", "1:1", 0);
        Console.WriteLine("Network jobs purchased/available/assigned: {0}/{1}/{2}; expired: {3}; jobs assigned: {4}",
            license.NetworkJobLicenses.JobsPurchased, license.NetworkJobLicenses.JobsAvailable,
            license.NetworkJobLicenses.JobsAssigned, license.IsExpired, license.HasAssignedJobLicenses);
        return 0;
    }
}
