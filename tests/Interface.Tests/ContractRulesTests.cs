using System;
using System.Collections.Generic;
using SybeVan.ImageManager.Interface;
using Xunit;

namespace SybeVan.ImageManager.Interface.Tests
{
    public class PasswordHashTests
    {
        [Fact]
        public void HashesUtf8PasswordWithMd5AsTheLoginHandsItOver()
        {
            PasswordHash hash = new PasswordHash();
            Assert.Equal("5ebe2294ecd0e0f08eab7690d2a6ee69", hash.ComputeAsHex("secret"));
            Assert.Equal("Xr4ilOzQ4PCOq3aQ0qbuaQ==", hash.ComputeAsBase64("secret"));
            // A missing password hashes as the empty one.
            Assert.Equal(hash.ComputeAsBase64(""), hash.ComputeAsBase64((string)null));
            Assert.Equal(128, hash.HashSize);
        }

        [Fact]
        public void HexAndBase64FormsConvertBack()
        {
            byte[] bytes = PasswordHash.FromHexString("00ff10ab");
            Assert.Equal(new byte[] { 0x00, 0xff, 0x10, 0xab }, bytes);
            Assert.Equal("00ff10ab", PasswordHash.ToHexString(bytes));
            Assert.Equal(bytes, PasswordHash.FromBase64String(PasswordHash.ToBase64String(bytes)));
        }
    }

    public class PropertyListTests
    {
        [Fact]
        public void RoundTripKeepsValuesAndTheirTypes()
        {
            PropertyList list = new PropertyList();
            list["Port"] = 21;
            list["Host"] = "backup.example";
            list["Passive"] = true;
            list["Type"] = LocationType.Ftp;
            list["Drives"] = new List<string> { "C", "D" };
            list["Days"] = new int[] { 1, 7 };
            list["Shade"] = Shade.Dark;

            PropertyList copy = Serialize.DataContractRoundTrip(list);

            Assert.Equal(7, copy.Count);
            Assert.Equal(21, copy["port"]);
            Assert.Equal("backup.example", copy["HOST"]);
            Assert.Equal(true, copy["Passive"]);
            Assert.Equal(LocationType.Ftp, copy["Type"]);
            Assert.Equal(new List<string> { "C", "D" }, copy["Drives"]);
            Assert.Equal(new int[] { 1, 7 }, copy["Days"]);
            // A type of another assembly than the contracts' and the core library's.
            Assert.Equal(Shade.Dark, copy["Shade"]);
        }

        public enum Shade { Light, Dark }

        [Fact]
        public void NamesIgnoreCaseAndSettingAnExistingNameReplacesIt()
        {
            PropertyList list = new PropertyList();
            list["Port"] = 21;
            list["PORT"] = 990;
            Assert.Equal(1, list.Count);
            Assert.Equal(990, list.Find("port", 0));
            Assert.Equal("none", list.Find("Missing", "none"));
            Assert.True(list.Delete("pOrt"));
            Assert.False(list.Delete("Port"));
            Assert.Null(list["Port"]);
        }

        [Fact]
        public void RefusesNullNamesValuesAndTypesWithoutAStringForm()
        {
            PropertyList list = new PropertyList();
            Assert.Throws<ArgumentNullException>(() => list[null] = 1);
            Assert.Throws<ArgumentNullException>(() => list["Port"] = null);
            object value;
            Assert.Throws<ArgumentNullException>(() => list.TryGetValue(null, out value));

            list["Credentials"] = new NetworkCredential();
            // The serializer wraps what the property's converter lookup throws.
            Exception e = Record.Exception(() => Serialize.DataContractRoundTrip(list)).GetBaseException();
            Assert.IsType<NotSupportedException>(e);
            Assert.Contains(typeof(NetworkCredential).FullName, e.Message);
        }
    }

    public class SnapshotAndPolicyTests
    {
        [Fact]
        public void CreationFlagsNameEachBitAlone()
        {
            Assert.Equal("DiffGen, DynamicDisk", Enum.Format(typeof(CreationFlags), CreationFlags.DiffGen | CreationFlags.DynamicDisk, "G"));
            Assert.Equal(CreationFlags.None, CreationFlags.Pruned & (CreationFlags.DiffGen | CreationFlags.DynamicDisk));
        }

        [Fact]
        public void S3PolicyCopyKeepsItsObjectLock()
        {
            S3ReplicationTargetPolicy copy = new S3ReplicationTargetPolicy(
                new S3ReplicationTargetPolicy { LockMode = ObjectLockMode.Governance, Period = 30, CompressDataStream = true });
            Assert.Equal(ObjectLockMode.Governance, copy.LockMode);
            Assert.Equal(30u, copy.Period);
            Assert.True(copy.CompressDataStream);
            Assert.Equal(ObjectLockMode.None, new S3ReplicationTargetPolicy(new ReplicationTargetPolicy()).LockMode);
        }
    }

    public class LicenseDataTests
    {
        [Fact]
        public void ComponentLicenseReadsPurchasedAvailableAssigned()
        {
            ComponentLicense full = new ComponentLicense("Network", "5:3:2", 1);
            Assert.Equal(new[] { 5, 3, 2, 1 }, new[] { full.JobsPurchased, full.JobsAvailable, full.JobsAssigned, full.JobsInUse });
            ComponentLicense partial = new ComponentLicense("Ftp", "4::", 0);
            Assert.Equal(new[] { 4, 0, 0 }, new[] { partial.JobsPurchased, partial.JobsAvailable, partial.JobsAssigned });
            ComponentLicense none = new ComponentLicense("HeadStart", null, 0);
            Assert.Equal(new[] { 0, 0, 0 }, new[] { none.JobsPurchased, none.JobsAvailable, none.JobsAssigned });
            Assert.Throws<FormatException>(() => new ComponentLicense("Network", "five", 0));
        }

        [Fact]
        public void ExpiredUntilEveryComponentIsLicensed()
        {
            LicenseData license = new LicenseData();
            Assert.True(license.IsExpired);
            Assert.False(license.HasAssignedJobLicenses);

            license.NetworkJobLicenses = new ComponentLicense("Network", "1:1:0", 0);
            license.FtpJobLicenses = new ComponentLicense("Ftp", "", 0);
            license.ShadowStreamJobLicenses = new ComponentLicense("ShadowStream", "", 0);
            Assert.True(license.IsExpired);

            license.HeadStartJobLicenses = new ComponentLicense("HeadStart", "", 0);
            Assert.False(license.IsExpired);
            Assert.False(license.HasAssignedJobLicenses);

            license.HeadStartJobLicenses = new ComponentLicense("HeadStart", "2:1:1", 0);
            Assert.True(license.HasAssignedJobLicenses);
        }
    }
}
