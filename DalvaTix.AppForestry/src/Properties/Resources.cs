/*
 * The program's resources. The original art and sound are not in the sources: fsc is a blank
 * placeholder of the logo's printed size and TapSound a short silent wave.
 */
using System;
using System.Drawing;
using System.IO;

namespace DalvaTix.AppForestry.Properties
{
    internal static class Resources
    {
        private static Bitmap _fsc;
        private static byte[] _tapSound;

        internal static Bitmap fsc
        {
            get
            {
                if (_fsc == null)
                {
                    _fsc = new Bitmap(40, 40);
                    using (Graphics g = Graphics.FromImage(_fsc)) g.Clear(Color.White);
                }
                return _fsc;
            }
        }

        internal static byte[] TapSound
        {
            get
            {
                if (_tapSound == null)
                {
                    const int rate = 8000, samples = 400;
                    MemoryStream ms = new MemoryStream();
                    BinaryWriter w = new BinaryWriter(ms);
                    w.Write(new[] { 'R', 'I', 'F', 'F' }); w.Write(36 + samples); w.Write(new[] { 'W', 'A', 'V', 'E', 'f', 'm', 't', ' ' });
                    w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(rate); w.Write(rate); w.Write((short)1); w.Write((short)8);
                    w.Write(new[] { 'd', 'a', 't', 'a' }); w.Write(samples);
                    for (int i = 0; i < samples; i++) w.Write((byte)128);
                    _tapSound = ms.ToArray();
                }
                return _tapSound;
            }
        }
    }
}
