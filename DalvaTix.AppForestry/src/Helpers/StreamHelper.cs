/*
 * Extension methods that copy one stream into another, or into a file that is created or
 * overwritten, through a byte buffer.
 */
using System.IO;

namespace DalvaTix.AppForestry.Helpers
{
    public static class StreamHelper
    {
        public static void CopyTo(this Stream input, Stream output)
        {
            CopyTo(input, output, 8192);
        }

        public static void CopyTo(this Stream input, Stream output, int bufferSize)
        {
            var buffer = new byte[bufferSize];
            int read;
            // Read returns 0 at end of stream. Writing only the bytes read keeps a short final
            // chunk from adding stale buffer data.
            while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                output.Write(buffer, 0, read);
            }
        }

        public static void CopyToFile(this Stream inputStream, string fileName)
        {
            using (var fileStream = new FileStream(fileName, FileMode.Create))
            {
                CopyTo(inputStream, fileStream);
            }
        }
    }
}
