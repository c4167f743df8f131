using System;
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
            Assert.Equal(2, player.Duration(xVideo_POSITION.xVideo_POS_SEC), 6);
            Assert.Equal(2000, player.Duration(xVideo_POSITION.xVideo_POS_MILISEC), 3);
            Assert.Equal(xVideo_ChannelState.xVideo_STATE_STOPPED, player.GetState());

            Assert.True(player.Play());
            Assert.Equal(xVideo_ChannelState.xVideo_STATE_PLAYING, player.GetState());
            Thread.Sleep(100);
            Assert.True(player.Pause());
            Assert.Equal(xVideo_ChannelState.xVideo_STATE_PAUSED, player.GetState());
            double paused = player.GetPosition(xVideo_POSITION.xVideo_POS_SEC);
            Assert.InRange(paused, 0.05, 1.5);
            player.SetPosition(1.5, xVideo_POSITION.xVideo_POS_SEC);
            Assert.Equal(1500, player.GetPosition(xVideo_POSITION.xVideo_POS_MILISEC), 3);
            Assert.True(player.Stop());
            Assert.Equal(xVideo_ChannelState.xVideo_STATE_STOPPED, player.GetState());
            Assert.Equal(0, player.GetPosition(xVideo_POSITION.xVideo_POS_SEC));

            Assert.True(player.StreamFree());
            Assert.Equal(0u, player.GetChannel());
            Assert.False(player.StreamFree());
            Assert.False(player.RenderFile(wav + ".missing", IntPtr.Zero));
        }
    }
}
