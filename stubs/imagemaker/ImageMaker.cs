// Test-image maker for the imaging-engine stand-in: lays down full (.spf) and incremental (.spi) image files in the
// stand-in format (../sbhard/StandInImage.cs), key files (.spk) and .md5 files, from input you choose.
//   imagemaker full <image.spf> [--time "yyyy-MM-dd HH:mm"] [--data <file> | --size <bytes>] [--encrypt] [--md5]
//   imagemaker inc  <image.spi> <parent image> [--time ...] [--data <file> | --size <bytes>] [--md5]
//   imagemaker key  <key.spk> <any image of the set> <password>
//   imagemaker md5  <image>
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace ImagingStandIn
{
    public static class ImageMaker
    {
        const uint KeyFileSignature = 0x464B5053;

        /// <summary>Writes a full image of a new set.</summary>
        public static StandInImage Full(string path, DateTime time, byte[] payload, bool encrypt)
        {
            StandInImage img = new StandInImage();
            img.CreationTime = time;
            img.EncryptionOptions = encrypt ? 1u : 0u;
            return Write(img, path, payload);
        }

        /// <summary>Writes an incremental image that depends on the image at parentPath.</summary>
        public static StandInImage Incremental(string path, string parentPath, DateTime time, byte[] payload)
        {
            StandInImage parent = StandInImage.Read(parentPath);
            StandInImage img = new StandInImage();
            img.CreationTime = time;
            img.DependentFileGuid = parent.FileGuid;
            img.FileSetGuid = parent.FileSetGuid;
            img.FileNumber = parent.FileNumber + 1;
            img.CompressionOptions = parent.CompressionOptions;
            img.EncryptionOptions = parent.EncryptionOptions;
            return Write(img, path, payload);
        }

        /// <summary>Writes a key file (signature, set GUID, password length, password) for a set.</summary>
        public static void KeyFile(string path, Guid setGuid, string password)
        {
            byte[] pw = Encoding.Unicode.GetBytes(password);
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write(KeyFileSignature);
                w.Write(setGuid.ToByteArray());
                w.Write((uint)pw.Length);
                w.Write(pw);
            }
        }

        /// <summary>Writes "&lt;md5&gt; *&lt;name&gt;" to the image's .md5 file and returns that file's path.</summary>
        public static string Md5File(string imagePath)
        {
            string md5Path = Path.ChangeExtension(imagePath, ".md5");
            File.WriteAllText(md5Path, string.Format("{0} *{1}\r\n", StandInImage.FileMd5(imagePath), Path.GetFileName(imagePath)));
            return md5Path;
        }

        // written under a temporary name and then renamed, so a watcher never sees it half-written
        static StandInImage Write(StandInImage img, string path, byte[] payload)
        {
            string tmp = path + ".tmp";
            img.Write(tmp, new[] { new MemoryStream(payload) }, null);
            File.Move(tmp, path);
            return img;
        }

        static int Main(string[] args)
        {
            try
            {
                if (args.Length >= 2 && (args[0] == "full" || args[0] == "inc"))
                {
                    bool inc = args[0] == "inc";
                    DateTime time = DateTime.Now;
                    byte[] payload = null;
                    bool encrypt = false, md5 = false;
                    for (int i = inc ? 3 : 2; i < args.Length; i++)
                    {
                        switch (args[i])
                        {
                            case "--time": time = DateTime.Parse(args[++i], CultureInfo.InvariantCulture); break;
                            case "--data": payload = File.ReadAllBytes(args[++i]); break;
                            case "--size": payload = new byte[int.Parse(args[++i])]; new Random().NextBytes(payload); break;
                            case "--encrypt": encrypt = true; break;
                            case "--md5": md5 = true; break;
                            default: throw new ArgumentException("unknown option " + args[i]);
                        }
                    }
                    if (payload == null)
                    {
                        payload = new byte[4096];
                        new Random().NextBytes(payload);
                    }
                    StandInImage img = inc ? Incremental(args[1], args[2], time, payload) : Full(args[1], time, payload, encrypt);
                    if (md5)
                        Md5File(args[1]);
                    Console.WriteLine("{0} file {1} set {2} parent {3}", args[1], img.FileGuid, img.FileSetGuid, img.DependentFileGuid);
                    return 0;
                }
                if (args.Length == 4 && args[0] == "key")
                {
                    KeyFile(args[1], StandInImage.Read(args[2]).FileSetGuid, args[3]);
                    return 0;
                }
                if (args.Length == 2 && args[0] == "md5")
                {
                    Console.WriteLine(Md5File(args[1]));
                    return 0;
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("imagemaker: {0}", e.Message);
                return 1;
            }
            Console.Error.WriteLine("usage: imagemaker full <image.spf> [--time T] [--data FILE | --size N] [--encrypt] [--md5]");
            Console.Error.WriteLine("       imagemaker inc <image.spi> <parent image> [--time T] [--data FILE | --size N] [--md5]");
            Console.Error.WriteLine("       imagemaker key <key.spk> <image> <password>");
            Console.Error.WriteLine("       imagemaker md5 <image>");
            return 2;
        }
    }
}
