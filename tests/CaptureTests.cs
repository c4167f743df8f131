/*
 * Checks device listing on Capture, and live playback through CapturePlayer's three render
 * methods. The three methods share one signature, so a delegate array runs the same assertions
 * over each of them.
 */
using System;
using System.Threading;
using Xunit;

namespace xVideo.Tests
{
    public class CaptureTests
    {
        [Fact]
        public void ListsCaptureDevices()
        {
            var capture = new Capture();
            // The expected machine has exactly one audio device and one video device, and the
            // video name lookups at indexes 0 and 1 must return different strings.
            Assert.Equal(1, capture.GetAudioDevices());
            Assert.Equal(1, capture.GetVideoDevices());
            Assert.Contains("Audio", capture.GetAudioDeviceName(0));
            Assert.Contains("Video", capture.GetVideoDeviceName(1));
            Assert.NotEqual(capture.GetVideoDeviceName(0), capture.GetVideoDeviceName(1));
        }

        [Fact]
        public void PlaysLiveFromCaptureDevices()
        {
            var player = new CapturePlayer();
            Func<int, int, int, int, IntPtr, bool>[] renders = { player.RenderDevices, player.RenderDevicesMix, player.RenderDevices2Dto3D };
            foreach (var render in renders)
            {
                Assert.True(render(1, 0, 0, 0, IntPtr.Zero));
                Assert.Equal(640, player.GetInfo().Width);
                Assert.Equal(1, player.GetInfo().nChannels);
                Assert.True(player.Play());
                Thread.Sleep(20);
                Assert.Equal(xVideo_ChannelState.xVideo_STATE_PLAYING, player.GetState());
                Assert.True(player.GetPosition(xVideo_POSITION.xVideo_POS_SEC) > 0);
                // The argument pair 0, 2 is expected to be rejected, and the next loop pass
                // renders again with the pair that worked.
                Assert.False(render(0, 2, 0, 0, IntPtr.Zero));
            }
            // With -1 as the first argument the render still succeeds but reports no audio
            // channels, while -1 in both of the first two arguments is rejected.
            Assert.True(player.RenderDevices(-1, 1, 0, 0, IntPtr.Zero));
            Assert.Equal(0, player.GetInfo().nChannels);
            Assert.False(player.RenderDevices(-1, -1, 0, 0, IntPtr.Zero));
        }
    }
}
