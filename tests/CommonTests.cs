/*
 * Covers the Player features that involve windows, end-of-stream callbacks, choice of audio output
 * and colour controls. Full-screen state is detected only by finding a visible borderless form
 * among Application.OpenForms. The callback test forces a garbage collection after handing over a
 * delegate that nothing else references. The callback still firing afterwards shows that the
 * player keeps the delegate reachable.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace xVideo.Tests
{
    public class CommonTests
    {
        static bool FullScreenShown()
        {
            // Any visible borderless open form counts, so it does not have to be one the player
            // created.
            return Application.OpenForms.Cast<Form>().Any(f => f.Visible && f.FormBorderStyle == FormBorderStyle.None);
        }

        [Fact]
        public void VideoWindowsAndFullScreen()
        {
            var player = new Player();
            byte[][] frames;
            using (var form = new Form())
            {
                Assert.True(player.RenderFile(Media.Y4m(8, 6, out frames), IntPtr.Zero));
                player.SetWindow(form.Handle);
                player.SetFullscreen(true);
                Assert.True(FullScreenShown());
                player.SetFullscreen(false);
                Assert.False(FullScreenShown());
                player.SetFullscreen(true);
                Form full = Application.OpenForms.Cast<Form>().Single(f => f.Visible && f.FormBorderStyle == FormBorderStyle.None);
                // Reflection invokes the protected OnDoubleClick on the full-screen form to
                // simulate a double-click without real input, and that is expected to leave full
                // screen.
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(full, new object[] { EventArgs.Empty });
                Assert.False(FullScreenShown());

                // Each AddWindow call on the same handle returns a distinct nonzero id, while a
                // zero handle yields 0.
                uint first = player.AddWindow(form.Handle, 0);
                uint second = player.AddWindow(form.Handle, 0);
                Assert.NotEqual(0u, first);
                Assert.NotEqual(0u, second);
                Assert.NotEqual(first, second);
                Assert.Equal(0u, player.AddWindow(IntPtr.Zero, 0));
                // ResizeWindow addresses a window by the id that AddWindow returned.
                player.ResizeWindow(second, 0, 0, 160, 120);
            }
        }

        [Fact]
        public void CallsBackAtTheEndOfTheStream()
        {
            var player = new Player();
            var ends = new int[1];
            Assert.True(player.RenderFile(Media.Wav(0.05), IntPtr.Zero));
            // The delegate is made inline and held by nobody but the player
            Func<Player, int[], bool> setSync = (p, e) => p.SetCallbackSync((chan, code, data, user) =>
            {
                // Only the end code for the player's current channel is counted, and it is written
                // into the shared array so the test can read it afterwards.
                if (code == (uint)xVideo_SYNC_CODES.xVideo_SYNC_END && chan == p.GetChannel())
                    e[0]++;
            });
            Assert.True(setSync(player, ends));
            // If the player held no reference to the delegate, this collection could reclaim it
            // before playback ends.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            player.Play();
            // The 0.05 s file ends well within 150 ms, and after the end the position stays at
            // 0.05 s rather than rewinding.
            Thread.Sleep(150);
            Assert.Equal(xVideo_ChannelState.xVideo_STATE_STOPPED, player.GetState());
            Assert.Equal(0.05, player.GetPosition(xVideo_POSITION.xVideo_POS_SEC), 6);
            Assert.Equal(xVideo_ChannelState.xVideo_STATE_STOPPED, player.GetState());
            Assert.Equal(1, ends[0]);

            // After the callback is removed, replaying to the end again must leave the count at 1.
            Assert.True(player.RemoveCallbackSync());
            player.Stop();
            player.Play();
            Thread.Sleep(150);
            Assert.Equal(xVideo_ChannelState.xVideo_STATE_STOPPED, player.GetState());
            Assert.Equal(1, ends[0]);
        }

        [Fact]
        public void ChoosesTheAudioOutput()
        {
            var player = new Player();
            Assert.True(player.RenderFile(Media.Wav(1), IntPtr.Zero));
            // Renderer index 1 is expected to be accepted and index 2 rejected.
            Assert.True(player.SetAudioRenderer(1));
            Assert.False(player.SetAudioRenderer(2));
        }

        [Fact]
        public void ReadsColorControlRanges()
        {
            var player = new Player();
            byte[][] frames;
            Assert.True(player.RenderFile(Media.Y4m(8, 6, out frames), IntPtr.Zero));
            var range = new xVideo_ColorsRange();
            // The struct is filled by ref and tagged with the requested control type, and the
            // maximum it reports is then used as a value to set.
            player.GetColorControlRange(xVideo_ColorControlsFlags.xVideo_ControlContrast, ref range);
            Assert.Equal((uint)xVideo_ColorControlsFlags.xVideo_ControlContrast, range.type);
            Assert.True(range.MinValue < range.MaxValue);
            Assert.InRange(range.DefaultValue, range.MinValue, range.MaxValue);
            Assert.True(range.StepSize > 0);
            player.SetColorControlValue(xVideo_ColorControlsFlags.xVideo_ControlContrast, range.MaxValue);
        }
    }
}
