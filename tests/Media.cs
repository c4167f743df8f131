/*
 * Each method writes a new file in the temp folder, named by a fresh GUID, and returns its path so
 * that no two tests share a file. Nothing here deletes the files. Wav writes a 44-byte header
 * followed by silent sample data. Y4m also returns the raw frame bytes so that tests can compare
 * what a renderer receives.
 */
using System;
using System.IO;
using System.Text;

namespace xVideo.Tests
{
    // Writes the small media files that the tests open
    static class Media
    {
        public static string Wav(double seconds, int rate = 8000, short channels = 1, short bits = 16, bool isFloat = false)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".wav");
            // align is the number of bytes per sample frame. For the default 1 s at 8000 Hz, mono
            // and 16-bit, align is 2 and data is 8000 * 2 = 16000 bytes. seconds * rate is
            // truncated to whole frames before it is scaled.
            int align = channels * bits / 8;
            int data = (int)(seconds * rate) * align;
            using (var w = new BinaryWriter(File.Create(path)))
            {
                w.Write(Encoding.ASCII.GetBytes("RIFF"));
                // The RIFF size counts every byte after this field: 36 bytes of header plus the
                // data.
                w.Write(36 + data);
                w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                w.Write(16);
                // Format tag 1 is integer PCM and 3 is IEEE float.
                w.Write((short)(isFloat ? 3 : 1));
                w.Write(channels);
                w.Write(rate);
                // The byte rate is the sample frames per second times the bytes per frame.
                w.Write(rate * align);
                w.Write((short)align);
                w.Write(bits);
                w.Write(Encoding.ASCII.GetBytes("data"));
                w.Write(data);
                w.Write(new byte[data]);
            }
            return path;
        }

        // A .y4m of two 4:2:0 frames at 25 fps, each with its own bytes
        public static string Y4m(int width, int height, out byte[][] frames)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".y4m");
            frames = new byte[2][];
            using (var w = new BinaryWriter(File.Create(path)))
            {
                w.Write(Encoding.ASCII.GetBytes("YUV4MPEG2 W" + width + " H" + height + " F25:1 Ip A1:1 C420jpeg\n"));
                for (int n = 0; n < 2; n++)
                {
                    // 4:2:0 stores a full-size luma plane plus two quarter-size chroma planes, so
                    // an 8x6 frame holds 48 + 12 + 12 = 72 bytes.
                    frames[n] = new byte[width * height * 3 / 2];
                    for (int i = 0; i < frames[n].Length; i++)
                        frames[n][i] = (byte)(n + 1 + (i % 64));
                    w.Write(Encoding.ASCII.GetBytes("FRAME\n"));
                    w.Write(frames[n]);
                }
            }
            return path;
        }
    }
}
