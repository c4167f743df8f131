using System;
using System.Runtime.InteropServices;

namespace xVideo
{
    #region Plugin Information
    //
    // Plugin information
    //
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct xVideo_PLUGININFO
    {
        public uint version;    //in 00.00.00.00 == Major.Minor.Patch.Build
        /// <summary>
        /// These are bit values. AC is 0x1 and VC is 0x2, which together give xVideo_PLUGIN_DECODER
        /// (3). SplitterBD is 0x4, matching xVideo_PLUGIN_SPLITTER.
        /// </summary>
        public uint decoderType;//0x1 = AC Decoder, 0x2 = VC Decoder, 0x4 = SplitterBD Parser
        /// <summary>
        /// CharSet.Ansi on the struct does not affect an IntPtr field. Read the Unicode text with
        /// Marshal.PtrToStringUni.
        /// </summary>
        public IntPtr plgdescription; //UNICODE Description
    }
    #endregion
    #region File Callback
    // File Callback Structures
    //
    // File callback functions (for xVideo_CreateFilestreamEx)
    //
    // External Source Open function structure, i.e. CreateFile
    public delegate void FILECLOSEPROC(IntPtr user);
    /// <summary>
    /// Returns long, so lengths above 4 GB fit.
    /// </summary>
    public delegate long FILELENPROC(IntPtr user);
    public delegate uint FILEREADPROC(IntPtr buffer, uint len, IntPtr user);
    public delegate int FILESEEKPROC(long offset, IntPtr user);
    // FileStream object vs. Callback function pointer links.
    public struct xVideo_FILEPROCS
    {
        /// <summary>
        /// Delegates marshal as function pointers. Keep this struct's delegates referenced while
        /// the stream is in use, or the garbage collector may reclaim them.
        /// </summary>
        public FILECLOSEPROC close;
        public FILELENPROC length;
        public FILEREADPROC read;
        public FILESEEKPROC seek;
    }
    #endregion

    public enum xVideo_CONFIGS : uint
    {
        xVideo_CONFIG_VideoRenderer = 0x1000,   //Default value for Renderer configuration
        xVideo_CONFIG_AudioRenderer = 0x1004,   //Null Audio Renderer for Analog TV
        xVideo_CONFIG_FLOATDSP = 0x1005,        //use float DSP
        xVideo_CONFIG_WindowLessStreams = 0x1002,//Windowless or Overlay mixer Mode
        xVideo_CONFIG_WindowLessHandle = 0x1001,//Value in (int) Bytes
    }

    public enum xVideo_DVDGetPropertyFlags : uint
    {
        xVideo_CurentDVDTitle = 0x00010010, 	// 65552 (int pointer)
        xVideo_DVDTitles = 0x00010020, 	// 65568 (int pointer)
        xVideo_DVDTitleChapters = 0x00010030, 	// 65584 (int pointer)
        xVideo_DVDCurrentTitleDuration = 0x00000091, 	// 145 (double pointer)
        xVideo_DVDCurrentTitlePosition = 0x00000092, 	// 146 (double pointer)
    }

    public enum xVideo_DVDMenuFlags : int
    {
        /// <summary>
        /// Positions are fractions of the video area, so its centre is (0.5, 0.5).
        /// </summary>
        xVideo_DVDSelectAtPos = 0x00000015, 	// (float pointer pair) - Select DVD Button at pos [X,Y] (0-1, -1 == Deselect)
        xVideo_DVDActionAtPos = 0x00000016, 	// (float pointer pair) - Activate DVD Button at pos [X,Y] (0-1)
        xVideo_DVDActivateBut = 0x00000017, 	// (BOOL) - Activate current DVD Button
        xVideo_DVDSelectButton = 0x00000018,    // (int)
    }

    public enum xVideo_DVDSetPropertyFlags : int
    {
        xVideo_DVD_TITLEMENU = 100,             // ()
        /// <summary>
        /// Each of these follows xVideo_DVD_TITLEMENU (100), running from ROOT at 101 to
        /// TITLECHAPTER at 105. Changing TITLEMENU shifts all of them.
        /// </summary>
        xVideo_DVD_ROOT = xVideo_DVD_TITLEMENU + 1,
        xVideo_DVD_NEXTCHAPTER = xVideo_DVD_TITLEMENU + 2,
        xVideo_DVD_PREVCHAPTER = xVideo_DVD_TITLEMENU + 3,
        xVideo_DVD_TITLE = xVideo_DVD_TITLEMENU + 4,
        xVideo_DVD_TITLECHAPTER = xVideo_DVD_TITLEMENU + 5,
    }

    /// <summary>
    /// Ordinal codes 1-8. Their names pair with the xVideoFX_* parameter structs, with PITCHTEMPO
    /// matching xVideoFX_TEMPO and CHANMIX matching xVideoFX_CHANNELMIX.
    /// </summary>
    public enum xVideo_FX : int
    {
        xVideo_FX_REVERB = 0x00000001,
        xVideo_FX_PARAMEQ = 0x00000002,
        xVideo_FX_CHORUS = 0x00000003,
        xVideo_FX_COMPRESSOR = 0x00000004,
        xVideo_FX_ECHO = 0x00000005,
        xVideo_FX_FLANGER = 0x00000006,        
        xVideo_FX_PITCHTEMPO = 0x00000007,
        xVideo_FX_CHANMIX = 0x00000008,
    }

    public enum xVideo_GETDATA_FLAGS : uint
    {
        /// <summary>
        /// Top bit. It fits because this enum is uint; an int-based enum would make it negative.
        /// </summary>
        xVideo_DATA_END = 0x80000000,	// end
        xVideo_DATA_FLOAT = 0x40000000,	// get floats

        /// <summary>
        /// Each FFT code already includes xVideo_DATA_FLOAT (0x40000000). The low bits n give 128
        /// &lt;&lt; n samples and half as many floats, e.g. n = 3 gives 1024 samples and 512
        /// values.
        /// </summary>
        xVideo_DATA_FFT256 = 0x60000001,	// 256 sample FFT (128 float values)
        xVideo_DATA_FFT512 = 0x60000002,	// 512 FFT (256 float values)
        xVideo_DATA_FFT1024 = 0x60000003,	// 1024 FFT (512 float values)
        xVideo_DATA_FFT2048 = 0x60000004,	// 2048 FFT (1024 float values)
    }

    //xVideo attributes
    public enum xVideo_ATTRIBUTES : uint
    {
        xVideo_ATTRIB_VOL = 0x00000001,     //volume attrib
        xVideo_ATTRIB_PAN = 0x00000002,     //panning attrib
        xVideo_ATTRIB_RATE = 0x00000003,    //playback speed attrib
        xVideo_ATTRIB_ALPHA = 0x00000004,   //Overlay Mixer shows only video file and not bitmap
        xVideo_ATTRIB_3DMODE = 0x00000005,  //3DMode
    }

    //Flags of xVideo_StreamCreateFile and xVideo_CaptureCreate
    public enum xVideo_FLAGS : uint
    {
        /// <summary>
        /// Both defaults are 0, so (flags &amp; x) != 0 is never true for them, and ToString of 0
        /// may print either name.
        /// </summary>
        xVideo_FLAG_LAYOUT_DEFAULT = 0x00000000,        //default window layout
        xVideo_FLAG_3DMODE_DEFAULT = 0x00000000,        //no 3D output
        xVideo_FLAG_AUDIO_MIXER = 0x00000001,           //play the audio through the mixer
        xVideo_FLAG_3DMODE_ANAGLYPH = 0x00000002,       //2D to anaglyph 3D
        xVideo_FLAG_3DMODE_TO_HORIZONTAL = 0x00000004,  //side by side source to 3D
        xVideo_FLAG_3DMODE_TO_VERTICAL = 0x00000008,    //top bottom source to 3D
    }

    //Plugin types (see decoderType of xVideo_PLUGININFO)
    public enum xVideo_PLUGIN : uint
    {
        /// <summary>
        /// DECODER is 0x1 | 0x2. ALL is 0xF, covering the decoder, splitter (0x4) and subtitle
        /// (0x8) bits.
        /// </summary>
        xVideo_PLUGIN_DECODER = 0x00000003,     //AC and VC Decoder
        xVideo_PLUGIN_SPLITTER = 0x00000004,    //SplitterBD Parser
        xVideo_PLUGIN_SUBTITLE = 0x00000008,    //Subtitle addon
        xVideo_PLUGIN_ALL = 0x0000000F,
    }

    //Device kinds of xVideo_CaptureGetDevices
    public enum xVideo_CAPTURE : uint
    {
        xVideo_CAPTURE_AUDIO_ENUMERATE = 0x00000001,
        xVideo_CAPTURE_VIDEO_ENUMERATE = 0x00000002,
    }

    //Used to query the current state of the playback
    public enum xVideo_ChannelState : uint
    {
        /// <summary>
        /// No member is 0, so a zero state matches none of these.
        /// </summary>
        xVideo_STATE_PLAYING = 0x00000001,
        xVideo_STATE_PAUSED = 0x00000002,
        xVideo_STATE_STOPPED = 0x00000003,
    }

    public enum xVideo_ColorControlsFlags : uint
    {
        xVideo_ControlBrightness = 0x00000001,    //"brightness level" or "setup level"
        xVideo_ControlContrast = 0x00000002,    //"luma gain" or "white level"
        xVideo_ControlHue = 0x00000004,    //"chroma phase" or "color tint"
        xVideo_ControlSaturation = 0x00000008,    //"chroma gain" or "color level"
    }

    public struct xVideo_ColorsRange
    {
        public float MinValue;      //The minimum value for this property.
        public float MaxValue;      //The maximum value for this property.
        public float DefaultValue;  //The default value of the color control setting.
        /// <summary>
        /// For example, Min 0, Max 100 and StepSize 10 allow the 11 values 0, 10, ..., 100.
        /// </summary>
        public float StepSize;      //The step size for the property. The 'Value' parameter must contain one of these values.
        public uint type;           //Setup the type of ProcAmp
    }

    //Callback prototype for synchronizers. Any operations that may take a long time should be avoided.
    public delegate void CallBackConnectedFilters(IntPtr Filter,
        [MarshalAs(UnmanagedType.LPWStr)] string filtername,
        int PP, IntPtr user);

    public delegate int CallBackStreamEnumerator(uint format, 
    [MarshalAs(UnmanagedType.LPWStr)] string name, 
    uint index, int enabled, 
    IntPtr user); 

    /// <summary>
    /// Fields mirror the parameters of CallBackStreamEnumerator, so a callback can copy them across
    /// one for one.
    /// </summary>
    public struct xVideo_STREAMS
    {
        public uint format;     //xVideo_STREAM_Lang or xVideo_STREAM_Sub
        public string name;
        public uint index;      //Index
        public int enabled;     //Flag (BOOL)
    }

    //This function is used to play from non-standard sources
    public enum xVideo_StreamFlags : uint
    {
        //Flags Extended Stream Support
        //Look xVideo_CreateChannelExFlags    
        xVideo_UNICODE = 0x80000000,
        //xVideo Stream flags
        xVideo_STREAM_DECODE = 0x200000,    //Create Stream in Decode-only instance (no output)

        /// <summary>
        /// Sets two bits (0x40000000 | 0x20000000) and leaves the xVideo_UNICODE top bit clear.
        /// </summary>
        xVideo_STREAM_MIX = 0x60000000,     //SL_MIXER
        xVideo_STREAM_LOOP = 0x8000500,     //LoopStream

        /// <summary>
        /// The 3D codes are multi-bit and overlap (0x123456 &amp; 0x432100 = 0x022000), so compare
        /// them with == rather than testing with &amp;.
        /// </summary>
        xVideo_STREAM_3DSBS = 0x123456, //Playback as SBS 3D Stream (Extension)
        xVideo_STREAM_3DTB = 0x432100, //Playback as TB 3D Stream (Extension)

        xVideo_STREAM_3D2D = 0x876543,      //3D2D DXVA2 Extension
        xVideo_STREAM_3DNVidia = 0x1600000, //For test only
    }

    public enum xVideo_SYNC_CODES : int
    {
        /// <summary>
        /// Consecutive codes 1-10, not bits, so compare with ==.
        /// </summary>
        xVideo_SYNC_END = 1,            /* last sample of stream playback */
        xVideo_SYNC_DVD_CHAPTER_START = 2,            /* dvd chapter changed */
        xVideo_SYNC_DVD_TITLE_CHANGE = 3,            /* dvd title changed */
        xVideo_SYNC_DVD_ERROR = 4,            /* dvd error */
        xVideo_SYNC_REPAINT = 5,           /* repaint signal */
        xVideo_SYNC_VIDEO_SIZE_CHANGED = 6,           /* video size changed */
        xVideo_SYNC_FORMATCHANGED = 7,            /* output format changed */
        xVideo_SYNC_PAUSE = 8,
        xVideo_SYNC_DEVICE_LOST = 9,            /* Direct3D device lost */
        xVideo_SYNC_SLIDE = 10,            /* Slideshow frame displayed (useful for caption status) */
    }
}
