using System;
using System.Data;
using System.Data.Odbc;
using System.IO;
using ImagingStandIn;

namespace SybeVan.ImageManager.Service.Tests
{
    /// <summary>
    /// Lays down stand-in image files (stubs/imagemaker) in a managed folder and reads the service's catalogue of it.
    /// </summary>
    public static class ImageFolder
    {
        public static string Full(string folder, string name, DateTime time)
        {
            string path = Path.Combine(folder, name);
            ImageMaker.Full(path, time, Payload(name), false);
            return path;
        }

        public static string Incremental(string folder, string name, string parent, DateTime time)
        {
            string path = Path.Combine(folder, name);
            ImageMaker.Incremental(path, parent, time, Payload(name));
            return path;
        }

        private static byte[] Payload(string name)
        {
            byte[] payload = new byte[2048];
            new Random(name.GetHashCode()).NextBytes(payload);
            return payload;
        }

        /// <summary>The catalogue rows (Name, Collapsed, VerifyStatus, MD5) of the policy's folder.</summary>
        public static DataTable Catalogue(Guid policyGuid)
        {
            DirectoryWatch dw = (DirectoryWatch)ImageManagerState.DirWatches[policyGuid];
            using (OdbcConnection conn = new OdbcConnection(DirectoryWatch.ConnectionString))
            {
                OdbcCommand cmd = new OdbcCommand("SELECT Name, Collapsed, VerifyStatus, MD5 FROM WatchFiles WHERE DirectoryID=?", conn);
                cmd.Parameters.Add("@DirectoryID", OdbcType.Int).Value = int.Parse(dw.Id);
                DataTable table = new DataTable();
                new OdbcDataAdapter(cmd).Fill(table);
                return table;
            }
        }

        public static DataRow Entry(Guid policyGuid, string name)
        {
            foreach (DataRow row in Catalogue(policyGuid).Rows)
                if ((string)row["Name"] == name)
                    return row;
            return null;
        }
    }
}
