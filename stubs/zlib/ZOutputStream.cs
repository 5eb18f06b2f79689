// Stand-in for the zlib.net package (not served here): the two members of the zlib namespace that
// ZLibUtil calls. Deflating and inflating are handed to System.IO.Compression.DeflateStream; this
// file adds the zlib header and the Adler-32 trailer around the raw deflate data.
using System;
using System.IO;
using System.IO.Compression;

namespace zlib
{
    public static class zlibConst
    {
        public const int Z_DEFAULT_COMPRESSION = -1;
    }

    /// <summary>
    /// Made with a level, deflates what is written to it into zlib format; made without one,
    /// inflates zlib data. finish() writes the result to the output stream.
    /// </summary>
    public class ZOutputStream : Stream
    {
        private readonly Stream output;
        private readonly bool compress;
        private readonly MemoryStream input = new MemoryStream();

        public ZOutputStream(Stream output) { this.output = output; }

        public ZOutputStream(Stream output, int level) { this.output = output; compress = true; }

        public override void Write(byte[] buffer, int offset, int count) { input.Write(buffer, offset, count); }

        public void finish()
        {
            byte[] data = input.ToArray();
            if (compress)
            {
                output.WriteByte(0x78);
                output.WriteByte(0x9C);
                using (DeflateStream deflate = new DeflateStream(output, CompressionLevel.Optimal, true))
                {
                    deflate.Write(data, 0, data.Length);
                }
                uint adler = Adler32(data);
                output.Write(new[] { (byte)(adler >> 24), (byte)(adler >> 16), (byte)(adler >> 8), (byte)adler }, 0, 4);
            }
            else
            {
                using (DeflateStream inflate = new DeflateStream(new MemoryStream(data, 2, data.Length - 6), CompressionMode.Decompress))
                {
                    inflate.CopyTo(output);
                }
            }
        }

        private static uint Adler32(byte[] data)
        {
            uint a = 1, b = 0;
            foreach (byte x in data)
            {
                a = (a + x) % 65521;
                b = (b + a) % 65521;
            }
            return (b << 16) | a;
        }

        public override bool CanRead { get { return false; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return true; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override void Flush() { }
        public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }
    }
}
