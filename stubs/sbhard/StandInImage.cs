// Stand-in for the imaging engine's image-file format: reads and writes the plain stand-in header that
// stubs/sbimageapi/sbimageapi.h describes (magic, payload length, payload MD5, SB_IMAGE_INFO, payload).
// Shared by the sbhard.exe stand-in and the imagemaker tool; the engine's own format cannot be had.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ImagingStandIn
{
    public class StandInImage
    {
        public static readonly byte[] Magic = Encoding.ASCII.GetBytes("IMGSTND1");
        public const int InfoOffset = 32;
        public const int InfoSize = 296;
        public const int HeaderSize = InfoOffset + InfoSize;

        // SB_IMAGE_INFO, as 001's ImageManager.cs lays it out
        public DateTime CreationTime = DateTime.Now;
        public Guid FileGuid = Guid.NewGuid();
        public Guid DependentFileGuid = Guid.Empty;
        public Guid FileSetGuid = Guid.NewGuid();
        public uint FileNumber;
        public bool IsLastInSpanSet = true;
        public uint CompressionOptions;
        public uint EncryptionOptions;
        public string Comment = "";

        public long PayloadLength;
        public byte[] PayloadMd5 = new byte[16];

        /// <summary>Reads the header; throws InvalidDataException when the file is not a (complete) stand-in image.</summary>
        public static StandInImage Read(string path)
        {
            using (BinaryReader r = new BinaryReader(File.OpenRead(path)))
            {
                if (r.BaseStream.Length < HeaderSize || !Equal(r.ReadBytes(Magic.Length), Magic))
                    throw new InvalidDataException("image header is not valid");
                StandInImage img = new StandInImage();
                img.PayloadLength = r.ReadInt64();
                img.PayloadMd5 = r.ReadBytes(16);
                if (r.BaseStream.Length < HeaderSize + img.PayloadLength)
                    throw new InvalidDataException("image file is incomplete");
                r.ReadUInt32();                                     // SectorSize
                r.ReadUInt64();                                     // VolumeSize
                img.CreationTime = DateTime.FromFileTime(r.ReadInt64());
                r.ReadInt32();                                      // TimeZoneBias
                r.ReadInt32();                                      // DaylightBias
                img.FileGuid = new Guid(r.ReadBytes(16));
                img.DependentFileGuid = new Guid(r.ReadBytes(16));
                img.FileSetGuid = new Guid(r.ReadBytes(16));
                img.FileNumber = r.ReadUInt32();
                img.IsLastInSpanSet = r.ReadUInt32() != 0;
                img.CompressionOptions = r.ReadUInt32();
                img.EncryptionOptions = r.ReadUInt32();
                r.ReadBytes(4);                                     // file system type/extendable/bootable/crc
                img.Comment = Encoding.Unicode.GetString(r.ReadBytes(200)).TrimEnd('\0');
                return img;
            }
        }

        /// <summary>Writes the header and, as its payload, the payloads one after the other. stop, when given, is checked between blocks.</summary>
        public void Write(string path, IEnumerable<Stream> payloads, Func<bool> stop)
        {
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite))
            using (MD5 md5 = MD5.Create())
            {
                fs.Write(new byte[HeaderSize], 0, HeaderSize);
                byte[] buf = new byte[65536];
                long total = 0;
                int n;
                foreach (Stream payload in payloads)
                    using (payload)
                        while ((n = payload.Read(buf, 0, buf.Length)) > 0)
                        {
                            if (stop != null && stop())
                                throw new OperationCanceledException();
                            md5.TransformBlock(buf, 0, n, null, 0);
                            fs.Write(buf, 0, n);
                            total += n;
                        }
                md5.TransformFinalBlock(buf, 0, 0);
                PayloadLength = total;
                PayloadMd5 = md5.Hash;
                fs.Position = 0;
                WriteHeader(new BinaryWriter(fs));
            }
        }

        void WriteHeader(BinaryWriter w)
        {
            w.Write(Magic);
            w.Write(PayloadLength);
            w.Write(PayloadMd5);
            w.Write((uint)512);                                     // SectorSize
            w.Write((ulong)0);                                      // VolumeSize (not known)
            w.Write(CreationTime.ToFileTime());
            w.Write((int)-TimeZone.CurrentTimeZone.GetUtcOffset(CreationTime).TotalMinutes);
            w.Write(0);                                             // DaylightBias
            w.Write(FileGuid.ToByteArray());
            w.Write(DependentFileGuid.ToByteArray());
            w.Write(FileSetGuid.ToByteArray());
            w.Write(FileNumber);
            w.Write(IsLastInSpanSet ? 1u : 0u);
            w.Write(CompressionOptions);
            w.Write(EncryptionOptions);
            w.Write(new byte[4]);                                   // file system type/extendable/bootable/crc
            byte[] comment = new byte[200];
            string text = Comment.Length > 99 ? Comment.Substring(0, 99) : Comment;
            Encoding.Unicode.GetBytes(text, 0, text.Length, comment, 0);
            w.Write(comment);
            w.Flush();
        }

        /// <summary>Opens the payload of an image file for reading.</summary>
        public static Stream OpenPayload(string path)
        {
            FileStream fs = File.OpenRead(path);
            fs.Position = HeaderSize;
            return fs;
        }

        /// <summary>True when the payload still matches the MD5 its header carries.</summary>
        public bool PayloadIsSound(string path, Func<bool> stop)
        {
            using (Stream s = OpenPayload(path))
            using (MD5 md5 = MD5.Create())
            {
                byte[] buf = new byte[65536];
                long left = PayloadLength;
                int n;
                while (left > 0 && (n = s.Read(buf, 0, (int)Math.Min(buf.Length, left))) > 0)
                {
                    if (stop != null && stop())
                        throw new OperationCanceledException();
                    md5.TransformBlock(buf, 0, n, null, 0);
                    left -= n;
                }
                md5.TransformFinalBlock(buf, 0, 0);
                return left == 0 && Equal(md5.Hash, PayloadMd5);
            }
        }

        /// <summary>MD5 of a whole file as upper-case hex, the form .md5 files carry.</summary>
        public static string FileMd5(string path)
        {
            using (FileStream fs = File.OpenRead(path))
            using (MD5 md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(fs)).Replace("-", "");
        }

        static bool Equal(byte[] a, byte[] b)
        {
            if (a.Length != b.Length)
                return false;
            for (int i = 0; i < a.Length; i++)
                if (a[i] != b[i])
                    return false;
            return true;
        }
    }
}
