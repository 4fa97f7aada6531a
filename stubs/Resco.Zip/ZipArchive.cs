// Stand-in for Resco.IO.Zip.ZipArchive (Resco MobileForms Toolkit), handed on to SharpZipLib.
// Password-protected entries use PKWARE ZipCrypto.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using ICSharpCode.SharpZipLib.Zip;

namespace Resco.IO.Zip
{
    public enum ZipArchiveMode { Create, Extract }

    public enum ZipFileMode { Open, Read }

    public class ZipArchive
    {
        private ZipFile zipFile;
        private ZipOutputStream output;

        public ZipArchive(Stream stream)
        {
            zipFile = new ZipFile(stream);
        }

        public ZipArchive(string fileName, ZipArchiveMode mode, FileShare share)
        {
            if (mode == ZipArchiveMode.Create)
                output = new ZipOutputStream(new FileStream(fileName, FileMode.Create, FileAccess.Write, share));
            else
                zipFile = new ZipFile(new FileStream(fileName, FileMode.Open, FileAccess.Read, share));
        }

        // Adds the file under folder (""= root); a password encrypts the entry, compress=false stores it.
        public void Add(string fileName, string folder, string password, bool compress, object callback)
        {
            if (output == null) throw new InvalidOperationException("Archive is not open for writing");
            string name = Path.GetFileName(fileName.Replace('\\', '/'));
            if (!string.IsNullOrEmpty(folder)) name = folder.Replace('\\', '/').Trim('/') + "/" + name;
            output.Password = string.IsNullOrEmpty(password) ? null : password;
            ZipEntry entry = new ZipEntry(name) { DateTime = File.GetLastWriteTime(fileName), CompressionMethod = compress ? CompressionMethod.Deflated : CompressionMethod.Stored };
            output.PutNextEntry(entry);
            using (FileStream fs = File.OpenRead(fileName))
                fs.CopyTo(output);
            output.CloseEntry();
        }

        // Names of the files directly inside folder whose names match the wildcard pattern.
        public string[] GetFiles(string folder, string pattern)
        {
            string prefix = string.IsNullOrEmpty(folder) ? "" : folder.Replace('\\', '/').Trim('/') + "/";
            Regex re = new Regex("^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase);
            List<string> files = new List<string>();
            foreach (ZipEntry entry in zipFile)
            {
                if (!entry.IsFile || !entry.Name.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)) continue;
                string rest = entry.Name.Substring(prefix.Length);
                if (rest.IndexOf('/') < 0 && re.IsMatch(rest)) files.Add(entry.Name);
            }
            return files.ToArray();
        }

        public ZipStream OpenFile(string name, ZipFileMode mode)
        {
            return OpenFile(name, mode, null);
        }

        // Reads the whole entry, so the stream knows its Length; a missing or wrong password throws here.
        public ZipStream OpenFile(string name, ZipFileMode mode, string password)
        {
            ZipEntry entry = FindEntry(name);
            if (entry.IsCrypted && string.IsNullOrEmpty(password)) throw new ZipException("Entry " + name + " is password protected");
            zipFile.Password = string.IsNullOrEmpty(password) ? null : password;
            MemoryStream ms = new MemoryStream();
            using (Stream s = zipFile.GetInputStream(entry))
                s.CopyTo(ms);
            ms.Position = 0;
            return new ZipStream(ms);
        }

        public void Extract(string name, string directory, string password)
        {
            string target = Path.Combine(directory, name.Replace('/', Path.DirectorySeparatorChar));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            using (ZipStream s = OpenFile(name, ZipFileMode.Read, password))
            using (FileStream fs = File.Create(target))
                s.CopyTo(fs);
        }

        public void Close()
        {
            if (output != null) output.Close();
            if (zipFile != null) zipFile.Close();
            output = null;
            zipFile = null;
        }

        private ZipEntry FindEntry(string name)
        {
            ZipEntry entry = zipFile.GetEntry(name.Replace('\\', '/'));
            if (entry == null) throw new FileNotFoundException("No entry " + name + " in the archive", name);
            return entry;
        }
    }
}
