// Stand-in for Resco.IO.Zip.ZipStream (Resco MobileForms Toolkit): a stream over one named zip entry,
// written or read through SharpZipLib.
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace Resco.IO.Zip
{
    public enum ZipStreamMode { Read, Write }

    public class ZipStream : Stream
    {
        public static int BestCompression { get { return 9; } }

        private Stream inner;

        internal ZipStream(Stream inner)
        {
            this.inner = inner;
        }

        public ZipStream(Stream stream, string name, ZipStreamMode mode) : this(stream, name, mode, 6)
        {
        }

        public ZipStream(Stream stream, string name, ZipStreamMode mode, int level)
        {
            if (mode == ZipStreamMode.Write)
            {
                ZipOutputStream zos = new ZipOutputStream(stream);
                zos.SetLevel(level);
                zos.PutNextEntry(new ZipEntry(name));
                inner = zos;
                return;
            }
            ZipInputStream zis = new ZipInputStream(stream);
            ZipEntry entry;
            while ((entry = zis.GetNextEntry()) != null && entry.Name != name) { }
            if (entry == null) throw new FileNotFoundException("No entry " + name + " in the zip stream", name);
            inner = zis;
        }

        public override bool CanRead { get { return inner.CanRead; } }
        public override bool CanSeek { get { return inner.CanSeek; } }
        public override bool CanWrite { get { return inner.CanWrite; } }
        public override long Length { get { return inner.Length; } }
        public override long Position { get { return inner.Position; } set { inner.Position = value; } }
        public override void Flush() { inner.Flush(); }
        public override int Read(byte[] buffer, int offset, int count) { return inner.Read(buffer, offset, count); }
        public override long Seek(long offset, SeekOrigin origin) { return inner.Seek(offset, origin); }
        public override void SetLength(long value) { inner.SetLength(value); }
        public override void Write(byte[] buffer, int offset, int count) { inner.Write(buffer, offset, count); }

        protected override void Dispose(bool disposing)
        {
            if (disposing && inner != null)
            {
                inner.Dispose();
                inner = null;
            }
            base.Dispose(disposing);
        }
    }
}
