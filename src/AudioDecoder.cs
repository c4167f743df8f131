using System;

namespace xVideo
{
    //
    // Audio Decoder Structures
    //
    // Structures which are used for Audio Decoding
    /*Supported audio chanmix mode*/
    public enum xVideo_ChanMixModes : int
    {
        /// <summary>
        /// Stereo is 0, so a zero-initialized mode, such as a new xVideoFX_CHANNELMIX, selects it.
        /// </summary>
        xVideo_CHANMIX_STEREO = 0,              /*Normal stereo mode*/
        xVideo_CHANMIX_LEFTRIGHT = 1,            /*Left + Right = Stereo, not amplified*/
        xVideo_CHANMIX_RIGHTLEFT = 2,        /*amplified L + R = it's more then Stereo*/
    }

    /*
    Supported PHASE mode.
    */
    public enum xVideo_PHASE_Modes : int
    {
        /// <summary>
        /// Values are ordinals 0-4, not angles: NEG_180 is 0 and ZERO is 2, so never pass the
        /// degree figure from the name.
        /// </summary>
        xVideo_PHASE_NEG_180 = 0,    /*Mono-Stereo.*/
        xVideo_PHASE_NEG_90 = 1,    /*"default aplified left/right Stereo"*/
        xVideo_PHASE_ZERO = 2,    /*default reversed phase left/right Stereo*/
        xVideo_PHASE_90 = 3,    /*"left inverted right Stereo"*/
        xVideo_PHASE_180 = 4,    /*"switch left/right Stereo"*/
    }

    //vChannel DSP Process structs
    public delegate void DSPPROC(int Dhandle, uint channel, IntPtr buffer, int lenght, IntPtr user);

    /// <summary>
    /// Fields are laid out in declaration order, the C# default for structs. Renaming a field is
    /// harmless, but reordering or retyping one changes the bytes the native side reads.
    /// </summary>
    public struct xVideoFX_ECHO
    {
        public float fWetDryMix;
        public float fFeedback;
        public float fLeftDelay;
        public float fRightDelay;
        public int lPanDelay;
    }
    
    /// <summary>
    /// Fields and their order are identical to xVideoFX_CHORUS, but the two are distinct types and
    /// cannot be assigned to one another.
    /// </summary>
    public struct xVideoFX_FLANGER
    {
        public float fWetDryMix;
        public float fDepth;
        public float fFeedback;
        public float fFrequency;
        public int lWaveform;
        public float fDelay;
        public int lPhase;
    }

    public struct xVideoFX_COMPRESSOR
    {
        public float fGain;
        public float fAttack;
        public float fRelease;
        public float fThreshold;
        public float fRatio;
        public float fPredelay;
    }

    public struct xVideoFX_PARAMEQ
    {
        public float fCenter;
        public float fBandwidth;
        public float fGain;
    }

    public struct xVideoFX_REVERB
    {
        public float fInGain;
        public float fReverbMix;
        public float fReverbTime;
        public float fHighFreqRTRatio;
    }

    public struct xVideoFX_CHORUS
    {
        public float fWetDryMix;
        public float fDepth;
        public float fFeedback;
        public float fFrequency;
        public int lWaveform;
        public float fDelay;
        public int lPhase;
    }

    public struct xVideoFX_TEMPO
    {
        public float tempo;
        public float pitch;
        public float tempoRate;
    }

    /// <summary>
    /// mode is uint while xVideo_ChanMixModes is int-based, so storing one of those values needs an
    /// explicit cast.
    /// </summary>
    public struct xVideoFX_CHANNELMIX
    {
        public uint mode;
    }

    /*Flags for Audio Specific Channelstreams:
    Actual Supported Decoders:

    AC3
    EAC3
    TRUEHD
    DTS
    DTSHD (16 bit LL only)
    */
    public enum AudioDecoder_Bitstream : int
    {
        /// <summary>
        /// Consecutive values 0-4. AC3 is 0, so it is also the default value of this enum.
        /// </summary>
        Bitstream_AC3 = 0x00000000,    //AC3    (Dolby Core, Digital Cinema and 5.1)
        Bitstream_EAC3 = 0x00000001,    //E-AC3  (Dolby Digital Plus, PLIIx)
        Bitstream_TRUEHD = 0x00000002,    //TrueHD (Dolby Master System)
        Bitstream_DTS = 0x00000003,    //DTS    (DTS, DTS Master Audio 5.1, coherent acoustics)
        Bitstream_DTSHD = 0x00000004,    //DTSHD (16bit DTS lossless)
    }

    public enum AudioDecoder_Configs : int
    {
        /// <summary>
        /// Keys start at 1. No member is 0, so default(AudioDecoder_Configs) names no config.
        /// </summary>
        xVideo_AUDIODec_MIXING = 1,         /*Mixing (1 = matrix decoding, 0 = 5.1 / 7.1 etc..) (value: BOOL)*/
        xVideo_AUDIODec_MATRIX = 2,         /*Matrix Decoding (0 = none, 1 = dolby surround, 2 = Dolby Pro Logic 2) (value: BOOL)*/
        xVideo_AUDIODec_MIXMODE = 3,        /*Speaker Mode (value: (Listed below))*/
    }
    //
    //Mixing
    //
    public enum AudioDecoder_Matrix : int
    {
        /// <summary>
        /// Values 0-2 line up with the 0/1/2 listed for xVideo_AUDIODec_MATRIX.
        /// </summary>
        MatrixEncode_None = 0x00000000,    //Directly decoding
        MatrixEncode_Dolby = 0x00000001,    //PLIIx (PLII decode)
        MatrixEncode_DPLII = 0x00000002,    //DPLII (with 96KHz output, Far Center support)
    }
}
