/*
 * Declares the shared vocabulary for a video and audio playback API: a callback delegate,
 * constant-only structs grouping effect, configuration, error, data-type, position, state, sync
 * and pixel-format codes, and one struct of four float colour settings. The constant structs hold
 * no instance state, so their members are read through the type name, e.g.
 * xVideo_Errors.xVideo_OK. Some groups are int and others uint, so comparing a code against a
 * variable of the other type needs a cast.
 */
using System;

namespace xVideo
{
    /// <summary>
    /// The buffer and user arguments are raw pointers, so reading the buffer from managed code
    /// needs Marshal methods or unsafe code, with length as the only size given.
    /// </summary>
    public delegate void DVPPROC(uint handle, uint channel, IntPtr buffer, uint length, uint dataType, int width, int height, IntPtr user);

    public struct xVideoFX_CHANNELMIX_Modes
    {
        /// <summary>
        /// Numbering starts at 0 here and in the phase modes, whereas the effect types and callback
        /// indexes start at 1.
        /// </summary>
        public const int xVideo_CHANMIX_STEREO = 0;
        public const int xVideo_CHANMIX_LEFTRIGHT = 1;
        public const int xVideo_CHANMIX_RIGHTLEFT = 2;
    }

    public struct xVideoFX_PHASE_Modes
    {
        public const int xVideo_PHASE_NEG_180 = 0;
        public const int xVideo_PHASE_NEG_90 = 1;
        public const int xVideo_PHASE_ZERO = 2;
        public const int xVideo_PHASE_90 = 3;
        public const int xVideo_PHASE_180 = 4;
    }

    public struct xVideoFX_TYPES
    {
        public const int xVideo_FX_REVERB = 1;
        public const int xVideo_FX_PARAMEQ = 2;
        public const int xVideo_FX_CHORUS = 3;
        public const int xVideo_FX_COMPRESSOR = 4;
        public const int xVideo_FX_ECHO = 5;
        public const int xVideo_FX_FLANGER = 6;
        public const int xVideo_FX_PITCHTEMPO = 7;
        public const int xVideo_FX_CHANMIX = 8;
    }

    public struct xVideo_CALLBACKINDEX_TYPES
    {
        public const int xVideo_CALLBACK_AC = 1;
        public const int xVideo_CALLBACK_VC = 2;
        public const int xVideo_CALLBACK_AR = 3;
    }

    public struct xVideo_ChannelAttributes
    {
        public const uint xVideo_ATTRIB_VOL = 1;
        public const uint xVideo_ATTRIB_PAN = 2;
        public const uint xVideo_ATTRIB_RATE = 3;
        public const uint xVideo_ATTRIB_ALPHA = 4;
    }

    public struct xVideo_ColorFlags
    {
        /// <summary>
        /// Each value is a distinct single bit, so flags combine with bitwise OR: Brightness | Hue
        /// gives 1 | 4 = 5, and one flag is tested with (flags &amp; flag) != 0.
        /// </summary>
        public const uint xVideo_ControlBrightness = 1;
        public const uint xVideo_ControlContrast = 2;
        public const uint xVideo_ControlHue = 4;
        public const uint xVideo_ControlSaturation = 8;
    }

    public struct xVideo_ColorsSet
    {
        /// <summary>
        /// Field order puts Contrast first while the flag bits put Brightness at 1; C# lays struct
        /// fields out sequentially by default, so reordering these changes the layout seen by any
        /// code reading the struct as raw memory.
        /// </summary>
        public float Contrast;
        public float Brightness;
        public float Hue;
        public float Saturation;
    }

    public struct xVideo_Configs
    {
        /// <summary>
        /// Setting keys lie in 0x1000 to 0x1005 while renderer choices use 1 to 6 and
        /// 0x1432/0x1433, so keys and choices never share a value.
        /// </summary>
        public const uint xVideo_CONFIG_VideoRenderer = 0x1000;
        public const uint xVideo_NULLVideo = 6;
        public const uint xVideo_EVR = 5;
        public const uint xVideo_VMR9WindowsLess = 4;
        public const uint xVideo_VMR7WindowsLess = 3;
        public const uint xVideo_VMR9 = 2;
        public const uint xVideo_VMR7 = 1;
        public const uint xVideo_CONFIG_AudioRenderer = 0x1004;
        public const uint xVideo_NULLAudio = 0x1432;
        public const uint xVideo_DefaultAudio = 0x1433;
        public const uint xVideo_CONFIG_FLOATDSP = 0x1005;
        public const uint xVideo_CONFIG_WindowLessStreams = 0x1002;
        public const uint xVideo_CONFIG_WindowLessHandle = 0x1001;
    }

    public struct xVideo_Errors
    {
        /// <summary>
        /// Zero is xVideo_OK; the remaining codes run 1 through 13 without gaps.
        /// </summary>
        public const int xVideo_OK = 0;
        public const int xVideo_INVALIDCHAN = 1;
        public const int xVideo_UNKNOWN = 2;
        public const int xVideo_NotInitialized = 3;
        public const int xVideo_POSNOTAVAILABLE = 4;
        public const int xVideo_NODSHOW = 5;
        public const int xVideo_INVALIDWINDOW = 6;
        public const int xVideo_NOAUDIO = 7;
        public const int xVideo_NOVIDEO = 8;
        public const int xVideo_ERRORMEM = 9;
        public const int xVideo_ERRORCALLBACK = 10;
        public const int xVideo_ERRORFLAG = 11;
        public const int xVideo_NOTAVAILABLE = 12;
        public const int xVideo_ERRORINIT = 13;
    }

    public struct xVideo_GetDataType
    {
        /// <summary>
        /// 0x80000000 exceeds int.MaxValue, which is why this group is uint. The FFT codes set both
        /// the 0x40000000 and 0x20000000 bits, so xVideo_DATA_FFT256 &amp; xVideo_DATA_FLOAT gives
        /// 0x40000000, not zero; a mask test against DATA_FLOAT alone cannot tell float data from
        /// an FFT code.
        /// </summary>
        public const uint xVideo_DATA_END = 0x80000000;
        public const uint xVideo_DATA_FLOAT = 0x40000000;
        public const uint xVideo_DATA_FFT256 = 0x60000001;
        public const uint xVideo_DATA_FFT512 = 0x60000002;
        public const uint xVideo_DATA_FFT1024 = 0x60000003;
    }

    public struct xVideo_Position_Modes
    {
        public const uint xVideo_POS_SEC = 0;
        public const uint xVideo_POS_FRAME = 1;
        public const uint xVideo_POS_MILISEC = 2;
        public const uint xVideo_POS_REFTIME = 3;
    }

    public struct xVideo_SYNC
    {
        public const int xVideo_SYNC_END = 1;
        public const int xVideo_SYNC_DVD_CHAPTER_START = 2;
        public const int xVideo_SYNC_DVD_TITLE_CHANGE = 3;
        public const int xVideo_SYNC_DVD_ERROR = 4;
        public const int xVideo_SYNC_REPAINT = 5;
        public const int xVideo_SYNC_VIDEO_SIZE_CHANGED = 6;
    }

    public struct xVideo_StateModes
    {
        /// <summary>
        /// No state constant is 0, unlike the position units above, which start at 0.
        /// </summary>
        public const uint xVideo_STATE_PLAYING = 1;
        public const uint xVideo_STATE_PAUSED = 2;
        public const uint xVideo_STATE_STOPPED = 3;
    }

    public struct xVideo_TYPE
    {
        /// <summary>
        /// Pixel formats run 1 to 8 with no constant for 0.
        /// </summary>
        public const int xVideo_TYPE_RGB24 = 1;
        public const int xVideo_TYPE_RGB32 = 2;
        public const int xVideo_TYPE_YUYV = 3;
        public const int xVideo_TYPE_IYUV = 4;
        public const int xVideo_TYPE_YVU9 = 5;
        public const int xVideo_TYPE_YV12 = 6;
        public const int xVideo_TYPE_NV12 = 7;
        public const int xVideo_TYPE_UYVY = 8;
    }
}
