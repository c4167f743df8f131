/*
 * Checks that exactly one argument was given, then queries the opened file in a fixed order:
 * channel info, duration in seconds, the filter list and the stream list. Only then does it start
 * playback. At the end the stream is stopped before it is freed. Exit code 2 means wrong usage, 1
 * means the file could not be opened and 0 means success.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using xVideo;

namespace Play
{
    // Opens a media file with Player into a Form's handle, prints what it holds and plays it for about a second
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: Play.exe FILE");
                return 2;
            }
            // Reading form.Handle creates the native window, so Player gets a drawing target even
            // though the form is never shown.
            var form = new Form();
            var player = new Player();
            if (!player.RenderFile(args[0], form.Handle))
            {
                Console.Error.WriteLine("cannot open " + args[0]);
                return 1;
            }
            xVideo_ChannelInfo info = player.GetInfo();
            // A zero width or zero channel count is taken to mean there is no such stream, so an
            // audio-only file prints no video line.
            if (info.Width > 0)
                Console.WriteLine("video: {0}x{1}", info.Width, info.Height);
            if (info.nChannels > 0)
                Console.WriteLine("audio: {0} channels, {1} Hz, {2} bit", info.nChannels, info.freq, info.wBits);
            Console.WriteLine("duration: {0:0.###} s", player.Duration(xVideo_POSITION.xVideo_POS_SEC));
            for (int i = 0; i < player.GetFilterCount(); i++)
                Console.WriteLine("filter {0}: {1}", i, player.GetFilterName(i));
            for (int i = 0; i < player.GetStreamsCount(); i++)
                Console.WriteLine("stream {0}: {1}", i, player.GetStreamInfo(i).name);

            player.Play();
            Thread.Sleep(1000);
            Console.WriteLine("state: {0}, position: {1:0.###} s", player.GetState(), player.GetPosition(xVideo_POSITION.xVideo_POS_SEC));
            player.Stop();
            player.StreamFree();
            return 0;
        }
    }
}
