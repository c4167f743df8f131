/*
 * Exercises Player end to end on the generated WAV and Y4M files. It covers opening files, state
 * changes, position units, the alternative render modes, per-channel settings, the filter graph,
 * stream lists, add-ons, hardware decoders and a renderer supplied by the caller. Some switches
 * (splitter, decoders, subtitle add-on and the user renderer) are set before RenderFile and are
 * turned off or replaced again afterwards. Where an assertion could fail in between, the reset
 * sits in a finally block.
 */
using System;
using System.IO;
using System.Threading;
using Xunit;

namespace xVideo.Tests
{
    public class PlayerTests
    {
        [Fact]
        public void PlaysAFileIntoAWindow()
        {
            var player = new Player();
            string wav = Media.Wav(2);
            Assert.True(player.RenderFile(wav, IntPtr.Zero));
            xVideo_ChannelInfo info = player.GetInfo();
            Assert.Equal(1, info.nChannels);
            Assert.Equal(8000u, info.freq);
            Assert.Equal(16u, info.wBits);
            Assert.False(info.floatingpoint);
            // For 2 s at 8000 Hz the duration is 2 s or 2000 ms, and the last argument is the
            // number of decimal places compared.
            Assert.Equal(2, player.Duration(xVideo_POSITION.xVideo_POS_SEC), 6);
            Assert.Equal(2000, player.Duration(xVideo_POSITION.xVideo_POS_MILISEC), 3);
            Assert.Equal(xVideo_ChannelState.xVideo_STATE_STOPPED, player.GetState());

            Assert.True(player.Play());
            Assert.Equal(xVideo_ChannelState.xVideo_STATE_PLAYING, player.GetState());
            Thread.Sleep(100);
            Assert.True(player.Pause());
            Assert.Equal(xVideo_ChannelState.xVideo_STATE_PAUSED, player.GetState());
            // About 100 ms of play at normal rate is expected, and the range leaves room for
            // scheduling delay around Sleep.
            Assert.InRange(player.GetPosition(xVideo_POSITION.xVideo_POS_SEC), 0.09, 1.5);
            player.SetPosition(1.5, xVideo_POSITION.xVideo_POS_SEC);
            Assert.Equal(1500, player.GetPosition(xVideo_POSITION.xVideo_POS_MILISEC), 3);
            Assert.True(player.Stop());
            Assert.Equal(xVideo_ChannelState.xVideo_STATE_STOPPED, player.GetState());
            // Stop rewinds the position to 0 instead of keeping the paused position.
            Assert.Equal(0, player.GetPosition(xVideo_POSITION.xVideo_POS_SEC));

            Assert.True(player.StreamFree());
            // After StreamFree the channel handle reads 0 and Play fails until a new file is
            // rendered.
            Assert.Equal(0u, player.GetChannel());
            Assert.False(player.Play());
            Assert.False(player.RenderFile(wav + ".missing", IntPtr.Zero));
        }

        [Fact]
        public void OpensOnlyWavAndY4mHeaders()
        {
            var player = new Player();
            string text = Path.GetTempFileName();
            // Both a RIFF file without WAVE and a Y4M header with colourspace C444 are rejected,
            // so the header check goes beyond the magic word.
            File.WriteAllText(text, "RIFF, but not a WAVE file");
            Assert.False(player.RenderFile(text, IntPtr.Zero));
            File.WriteAllText(text, "YUV4MPEG2 W4 H4 F25:1 C444\nFRAME\n");
            Assert.False(player.RenderFile(text, IntPtr.Zero));

            // This file is stereo 32-bit float at 48000 Hz for 0.5 s: 24000 sample frames of 8
            // bytes each.
            string wav = Media.Wav(0.5, 48000, 2, 32, true);
            Assert.True(player.RenderFile(wav, IntPtr.Zero));
            xVideo_ChannelInfo info = player.GetInfo();
            Assert.Equal(2, info.nChannels);
            Assert.True(info.floatingpoint);
            Assert.Equal(0.5, player.Duration(xVideo_POSITION.xVideo_POS_SEC), 6);
        }

        [Fact]
        public void PositionModesAndBounds()
        {
            var player = new Player();
            byte[][] frames;
            Assert.True(player.RenderFile(Media.Y4m(8, 6, out frames), IntPtr.Zero));
            // Two frames at 25 fps last 0.08 s, and in 100 ns units that is 800000.
            Assert.Equal(2, player.Duration(xVideo_POSITION.xVideo_POS_FRAME), 6);
            Assert.Equal(800000, player.Duration(xVideo_POSITION.xVideo_POS_REFTIME), 3);
            player.SetPosition(1, xVideo_POSITION.xVideo_POS_FRAME);
            // Frame 1 at 25 fps begins at 1/25 = 0.04 s.
            Assert.Equal(0.04, player.GetPosition(xVideo_POSITION.xVideo_POS_SEC), 6);
            player.SetPosition(0.5, xVideo_POSITION.xVideo_POS_SEC);
            // 0.5 s lies past the 0.08 s end and -1 s lies before the start. The expected 400000
            // (0.04 s) shows that both calls leave the frame 1 position unchanged.
            player.SetPosition(-1, xVideo_POSITION.xVideo_POS_SEC);
            Assert.Equal(400000, player.GetPosition(xVideo_POSITION.xVideo_POS_REFTIME), 3);
        }

        [Fact]
        public void OpensWithTheMixerAnd3DModes()
        {
            var player = new Player();
            byte[][] frames;
            string y4m = Media.Y4m(8, 6, out frames);
            // The four render methods share RenderFile's signature, and each must report the Y4M's
            // 8x6 size.
            Func<string, IntPtr, bool>[] renders = { player.RenderFileMix, player.RenderFile2Dto3D, player.RenderFileSBSto3D, player.RenderFileTBto3D };
            foreach (var render in renders)
            {
                Assert.True(render(y4m, IntPtr.Zero));
                Assert.Equal(8, player.GetInfo().Width);
                Assert.Equal(6, player.GetInfo().Height);
            }
            // Switching the 3D mode after rendering leaves the frame count at 2.
            player.Set3DMode(1);
            Assert.Equal(2, player.Duration(xVideo_POSITION.xVideo_POS_FRAME), 6);
        }

        [Fact]
        public void VolumePanRateAndAlpha()
        {
            var player = new Player();
            string wav = Media.Wav(2);
            Assert.True(player.RenderFile(wav, IntPtr.Zero));
            player.SetVolume(50);
            player.SetPan(-30);
            player.SetRate(4);
            player.SetVideoAlpha(25);
            Assert.Equal(50, player.GetVolume());
            Assert.Equal(-30, player.GetPan());
            Assert.Equal(4, player.GetRate());
            Assert.Equal(25, player.GetVideoAlpha());
            player.Play();
            Thread.Sleep(100);
            player.Pause();
            // At rate 4, about 100 ms of play covers roughly 0.4 s of media, hence the lower bound
            // of 0.39.
            Assert.InRange(player.GetPosition(xVideo_POSITION.xVideo_POS_SEC), 0.39, 2);

            // Rendering again resets volume to 100, pan to 0 and rate to 1. Alpha is not checked
            // after the reset.
            Assert.True(player.RenderFile(wav, IntPtr.Zero));
            Assert.Equal(100, player.GetVolume());
            Assert.Equal(0, player.GetPan());
            Assert.Equal(1, player.GetRate());
        }

        [Fact]
        public void ListsTheFilterGraph()
        {
            var player = new Player();
            string wav = Media.Wav(1);
            player.UseSplitter(true);
            player.UseDecoders(true);
            try
            {
                Assert.True(player.RenderFile(wav, IntPtr.Zero));
            }
            finally
            {
                // The switches are turned off once the file is open, and the graph built with them
                // stays in place: the source path, the splitter, the decoder and the renderer.
                player.UseSplitter(false);
                player.UseDecoders(false);
            }
            Assert.Equal(4, player.GetFilterCount());
            Assert.Equal(wav, player.GetFilterName(0));
            Assert.Equal("CoreSplitter.dll", player.GetFilterName(1));
            Assert.Equal("CoreDecoder.dll", player.GetFilterName(2));
            Assert.Equal("Audio Renderer", player.GetFilterName(3));
            Assert.False(player.FilterHasPropertyPage(0));
            Assert.True(player.FilterHasPropertyPage(2));
            // Index 4 is one past the last of the four filters and reports no property page.
            Assert.False(player.FilterHasPropertyPage(4));
            // The property page is shown with a zero parent handle.
            player.ShowProperyPage(2, IntPtr.Zero);
        }

        [Fact]
        public void ListsTheStreams()
        {
            var player = new Player();
            byte[][] frames;
            Assert.True(player.RenderFile(Media.Wav(1), IntPtr.Zero));
            // A WAV yields one audio stream whose name includes its 8000 Hz rate, and a Y4M yields
            // one video stream whose name includes its 8x6 size.
            Assert.Equal(1u, player.GetStreamsCount());
            Assert.Equal((uint)CoreDecoder_Decoders.CoreDecoder_Audio, player.GetStreamInfo(0).format);
            Assert.Contains("8000 Hz", player.GetStreamInfo(0).name);
            Assert.True(player.RenderFile(Media.Y4m(8, 6, out frames), IntPtr.Zero));
            Assert.Equal(1u, player.GetStreamsCount());
            Assert.Equal((uint)CoreDecoder_Decoders.CoreDecoder_Video, player.GetStreamInfo(0).format);
            Assert.Contains("8x6", player.GetStreamInfo(0).name);
            Assert.Equal(1, player.GetStreamInfo(0).enabled);
            player.StreamFree();
            // Freeing the stream also empties the stream list.
            Assert.Equal(0u, player.GetStreamsCount());
        }

        [Fact]
        public void SubtitleAddonChangesTheNextFilesFilters()
        {
            var player = new Player();
            string wav = Media.Wav(1);
            player.UseSubtitleAddon(true);
            Assert.True(player.RenderFile(wav, IntPtr.Zero));
            // The add-on switch takes effect when a file is rendered. The graph built while it was
            // on keeps the subtitle filter at index 1, and the next render, made with it off, has
            // only the source and the renderer.
            player.UseSubtitleAddon(false);
            Assert.Equal("CoreSubtitle.dll", player.GetFilterName(1));
            Assert.True(player.RenderFile(wav, IntPtr.Zero));
            Assert.Equal(2, player.GetFilterCount());
            Assert.Equal("Audio Renderer", player.GetFilterName(1));
        }

        [Fact]
        public void ChecksAndEnablesHardwareDecoders()
        {
            var player = new Player();
            // The software decoder is expected to be both available and enableable, and CUDA to be
            // neither.
            Assert.True(player.CheckHardwareDecoder(VideoHWDecoders.SoftwareDecoder));
            Assert.True(player.EnableHardwareDecoder(VideoHWDecoders.SoftwareDecoder));
            Assert.False(player.CheckHardwareDecoder(VideoHWDecoders.CUDADecoder));
            Assert.False(player.EnableHardwareDecoder(VideoHWDecoders.CUDADecoder));
        }

        [Fact]
        public void HandsFramesToTheCallersRenderer()
        {
            // seen holds the width, height and type from the first callback, plus a count of calls
            // to the third. received keeps a copy of the most recent buffer.
            var seen = new uint[4];
            var received = new byte[1][];
            // The delegates are made inline and held by nobody but the renderer
            Action<uint[], byte[][]> setRenderer = (s, r) => new UserRendererPlayer((w, h, t, user) => { s[0] = w; s[1] = h; s[2] = t; return 1; }, (buffer, len, user) =>
            {
                r[0] = new byte[len];
                // Copies len bytes from the native pointer into a managed array that the test can
                // compare.
                System.Runtime.InteropServices.Marshal.Copy(buffer, r[0], 0, (int)len);
            }, user => s[3]++);
            setRenderer(seen, received);
            // This collection would reclaim the delegates if the renderer held no reference to
            // them.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            var player = new Player();
            byte[][] frames;
            try
            {
                // Rendering reports the Y4M's 8x6 size and the IYUV type through the first
                // callback before any playback starts.
                Assert.True(player.RenderFile(Media.Y4m(8, 6, out frames), IntPtr.Zero));
                Assert.Equal(8u, seen[0]);
                Assert.Equal(6u, seen[1]);
                Assert.Equal((uint)xVideo_TYPE.xVideo_TYPE_IYUV, seen[2]);
                // Seeking to frame 1 and playing must deliver exactly the second frame's 72 bytes.
                player.SetPosition(1, xVideo_POSITION.xVideo_POS_FRAME);
                player.Play();
                Assert.Equal(frames[1], received[0]);
                player.StreamFree();
                // Freeing the stream calls the third callback exactly once.
                Assert.Equal(1u, seen[3]);
            }
            finally
            {
                // Running in finally, this replaces all three callbacks with null even when an
                // assertion above has failed.
                new UserRendererPlayer(null, null, null);
            }
        }
    }
}
