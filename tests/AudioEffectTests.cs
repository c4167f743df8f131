/*
 * Tests Audio_Effect on a channel taken from a Player that opened a generated one-second WAV. Each
 * effect is bound to a channel handle and an effect kind when it is constructed. SetFXParameters
 * and GetFXParameters return 1 on success and 0 on failure. The parameter structs are compared by
 * value, so a read after a write has to give back every field. The second test shows that
 * parameter writes fail on a zero channel, and also on a channel that was freed after the effect
 * was made.
 */
using System;
using Xunit;

namespace xVideo.Tests
{
    public class AudioEffectTests
    {
        [Fact]
        public void SetsReadsAndRemovesEffects()
        {
            var player = new Player();
            Assert.True(player.RenderFile(Media.Wav(1), IntPtr.Zero));
            uint chan = player.GetChannel();

            var flanger = new Audio_Effect(chan, xVideo_FX.xVideo_FX_FLANGER);
            var set = new xVideoFX_FLANGER { fWetDryMix = 50, fDepth = 10, fFeedback = -20, fFrequency = 1.5f, lWaveform = 1, fDelay = 2, lPhase = 3 };
            Assert.Equal(1, flanger.SetFXParameters(ref set));
            var got = new xVideoFX_FLANGER();
            Assert.Equal(1, flanger.GetFXParameters(ref got));
            Assert.Equal(set, got);

            var reverb = new Audio_Effect(chan, xVideo_FX.xVideo_FX_REVERB);
            var reverbSet = new xVideoFX_REVERB { fInGain = -1, fReverbMix = -2, fReverbTime = 1000, fHighFreqRTRatio = 0.5f };
            var reverbGot = new xVideoFX_REVERB();
            // Reading the parameters before any write succeeds and yields a default-initialised
            // struct.
            Assert.Equal(1, reverb.GetFXParameters(ref reverbGot));
            Assert.Equal(new xVideoFX_REVERB(), reverbGot);
            Assert.Equal(1, reverb.SetFXParameters(ref reverbSet));
            Assert.Equal(1, reverb.GetFXParameters(ref reverbGot));
            Assert.Equal(reverbSet, reverbGot);

            var mix = new Audio_Effect(chan, xVideo_FX.xVideo_FX_CHANMIX);
            var mixSet = new xVideoFX_CHANNELMIX { mode = (uint)xVideo_ChanMixModes.xVideo_CHANMIX_RIGHTLEFT };
            var mixGot = new xVideoFX_CHANNELMIX();
            Assert.Equal(1, mix.SetFXParameters(ref mixSet));
            Assert.Equal(1, mix.GetFXParameters(ref mixGot));
            Assert.Equal(mixSet, mixGot);

            // Removal succeeds only once, and once the effect is removed, reading its parameters
            // returns 0.
            Assert.True(flanger.RemoveFX());
            Assert.False(flanger.RemoveFX());
            Assert.Equal(0, flanger.GetFXParameters(ref got));
        }

        [Fact]
        public void EffectsNeedALiveChannel()
        {
            var echo = new Audio_Effect(0, xVideo_FX.xVideo_FX_ECHO);
            var set = new xVideoFX_ECHO { fWetDryMix = 50 };
            Assert.Equal(0, echo.SetFXParameters(ref set));

            var player = new Player();
            Assert.True(player.RenderFile(Media.Wav(1), IntPtr.Zero));
            var chorus = new Audio_Effect(player.GetChannel(), xVideo_FX.xVideo_FX_CHORUS);
            var chorusSet = new xVideoFX_CHORUS { fDepth = 5 };
            // The effect was created while the channel was alive, yet freeing the stream
            // afterwards is enough to make the later write fail.
            player.StreamFree();
            Assert.Equal(0, chorus.SetFXParameters(ref chorusSet));
        }
    }
}
