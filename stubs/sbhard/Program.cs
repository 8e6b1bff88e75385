// Stand-in for the imaging engine's sbhard.exe: runs the two command lines 001's Collapse.cs and Verify.cs build,
//   consolidate: -mdn ( sbset -c "<first>" "<name>"... : sbcrypt -<c><e> : sbfile -w "<out>" )
//   verify:      -midn ( sbfile -r "<path>" : sbcrypt : sbrest )
// on image files in the stand-in format (StandInImage.cs). Output lines are "date time module code text";
// code 193 carries the written file's checksum and path, 4xx/5xx report errors. Both stop when standard input closes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;

namespace ImagingStandIn
{
    class Program
    {
        const uint KeyFileSignature = 0x464B5053;
        static volatile bool stopped;

        static int Main(string[] args)
        {
            Dictionary<string, List<string>> stages = ParseStages(args);
            if (stages == null)
            {
                Console.Error.WriteLine("usage: sbhard -mdn ( sbset -c <inputs>... : sbcrypt -<c><e> : sbfile -w <output> )");
                Console.Error.WriteLine("       sbhard -midn ( sbfile -r <image> : sbcrypt : sbrest )");
                return 2;
            }

            // the caller stops us by closing our standard input
            Thread stdin = new Thread(() => { try { while (Console.In.ReadLine() != null) { } } catch (Exception) { } stopped = true; });
            stdin.IsBackground = true;
            stdin.Start();

            List<string> file = stages.ContainsKey("sbfile") ? stages["sbfile"] : new List<string>();
            try
            {
                if (stages.ContainsKey("sbset") && file.Count == 2 && file[0] == "-w")
                    return Consolidate(stages["sbset"], file[1]);
                if (stages.ContainsKey("sbrest") && file.Count == 2 && file[0] == "-r")
                    return Verify(file[1]);
                Report("sbhard", 502, "unsupported command line");
                return 2;
            }
            catch (OperationCanceledException)
            {
                Report("sbhard", 600, "operation canceled");
                return 3;
            }
        }

        // "-xx ( name args : name args ... )" -> stage name -> args
        static Dictionary<string, List<string>> ParseStages(string[] args)
        {
            if (args.Length < 3 || args[1] != "(" || args[args.Length - 1] != ")")
                return null;
            Dictionary<string, List<string>> stages = new Dictionary<string, List<string>>();
            List<string> current = null;
            for (int i = 2; i < args.Length - 1; i++)
            {
                if (args[i] == ":")
                    current = null;
                else if (current == null)
                    stages[args[i]] = current = new List<string>();
                else
                    current.Add(args[i]);
            }
            return stages;
        }

        static void Report(string module, int code, string text)
        {
            Console.WriteLine("{0} {1} {2} {3}", DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss", CultureInfo.InvariantCulture), module, code, text);
        }

        static bool Stop() { return stopped; }

        // an encrypted image needs the key file the caller names in SP_KEYFILE_NAME, for the image's set
        static bool HasKey(StandInImage img)
        {
            if (img.EncryptionOptions == 0)
                return true;
            string keyFile = Environment.GetEnvironmentVariable("SP_KEYFILE_NAME");
            try
            {
                using (BinaryReader r = new BinaryReader(File.OpenRead(keyFile)))
                    if (r.ReadUInt32() == KeyFileSignature && new Guid(r.ReadBytes(16)) == img.FileSetGuid)
                        return true;
            }
            catch (Exception) { }
            Report("sbcrypt", 409, "the encryption key must be supplied");
            return false;
        }

        // reads and checks one image; reports and returns null when it is unreadable or damaged
        static StandInImage Check(string module, string path)
        {
            StandInImage img;
            try
            {
                img = StandInImage.Read(path);
            }
            catch (InvalidDataException e)
            {
                Report(module, 510, string.Format("{0}: {1}", e.Message, path));
                return null;
            }
            catch (Exception e)
            {
                Report(module, 501, string.Format("unable to read {0}: {1}", path, e.Message));
                return null;
            }
            if (!HasKey(img))
                return null;
            if (!img.PayloadIsSound(path, Stop))
            {
                Report(module, 510, string.Format("image data does not match its checksum: {0}", path));
                return null;
            }
            return img;
        }

        static int Consolidate(List<string> sbset, string output)
        {
            if (sbset.Count < 2 || sbset[0] != "-c")
            {
                Report("sbset", 502, "no input files");
                return 2;
            }
            // later inputs may be named relative to the first one's folder
            string folder = Path.GetDirectoryName(sbset[1]);
            List<string> inputs = new List<string>();
            List<StandInImage> images = new List<StandInImage>();
            for (int i = 1; i < sbset.Count; i++)
            {
                string path = Path.IsPathRooted(sbset[i]) ? sbset[i] : Path.Combine(folder, sbset[i]);
                StandInImage img = Check("sbset", path);
                if (img == null)
                    return 1;
                if (images.Count > 0 && (img.DependentFileGuid != images[images.Count - 1].FileGuid || img.FileSetGuid != images[0].FileSetGuid))
                {
                    Report("sbset", 511, string.Format("{0} does not follow {1} in the image chain", sbset[i], sbset[i - 1]));
                    return 1;
                }
                inputs.Add(path);
                images.Add(img);
            }

            // the result stands for the newest input, on the oldest input's parent
            StandInImage newest = images[images.Count - 1];
            StandInImage result = new StandInImage();
            result.CreationTime = newest.CreationTime;
            result.FileGuid = newest.FileGuid;
            result.DependentFileGuid = images[0].DependentFileGuid;
            result.FileSetGuid = newest.FileSetGuid;
            result.FileNumber = newest.FileNumber;
            result.IsLastInSpanSet = true;
            result.CompressionOptions = newest.CompressionOptions;
            result.EncryptionOptions = newest.EncryptionOptions;

            string tmp = output + (Environment.GetEnvironmentVariable("SP_TMP_FILE_SUFFIX") ?? ".tmp");
            try
            {
                result.Write(tmp, inputs.ConvertAll(StandInImage.OpenPayload), Stop);
                if (File.Exists(output))
                    throw new IOException(string.Format("{0} already exists", output));
                File.Move(tmp, output);
            }
            catch (Exception e)
            {
                if (File.Exists(tmp))
                    File.Delete(tmp);
                if (e is OperationCanceledException)
                    throw;
                Report("sbfile", 503, string.Format("unable to write {0}: {1}", output, e.Message));
                return 1;
            }
            if (Environment.GetEnvironmentVariable("SP_WRITER_DO_CHECKSUM") == "1")
                Report("sbfile", 193, string.Format("MD5:{0} {1}", StandInImage.FileMd5(output), output));
            return 0;
        }

        // checks the image and the chain of images it depends on, back to its full image
        static int Verify(string path)
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(path));
            Regex imageName = new Regex(@"\.sp([if]|[0-9]+)$", RegexOptions.IgnoreCase);
            StandInImage img = Check("sbfile", path);
            while (img != null && img.DependentFileGuid != Guid.Empty)
            {
                string parent = null;
                foreach (string candidate in Directory.GetFiles(folder))
                {
                    if (!imageName.IsMatch(candidate))
                        continue;
                    try
                    {
                        if (StandInImage.Read(candidate).FileGuid == img.DependentFileGuid)
                        {
                            parent = candidate;
                            break;
                        }
                    }
                    catch (Exception) { }
                }
                if (parent == null)
                {
                    Report("sbrest", 512, string.Format("the image {0} depends on was not found", Path.GetFileName(path)));
                    return 1;
                }
                path = parent;
                img = Check("sbfile", path);
            }
            return img == null ? 1 : 0;
        }
    }
}
