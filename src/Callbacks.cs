using System;
using System.Windows.Forms;

namespace xVideo
{
    //
    // Real Time Callbacks
    // 
    // Registered Callback Info
    public enum xVideo_CallBackIndex : int
    {
        /// <summary>
        /// These are indices, not flags. AR is 3, which equals AC | VC, so these values cannot be
        /// combined.
        /// </summary>
        xVideo_CALLBACK_AC = 0x00000001,    //Audio/Video CallBack
        xVideo_CALLBACK_VC = 0x00000002,    //Videoplayback CallBack
        xVideo_CALLBACK_AR = 0x00000003,    //Error/Playback state change CallBack
    }

    // Function Structs
    public delegate void VIDEODATAPROC(IntPtr buffer, uint len, IntPtr user);
    public delegate void VIDEOCLOSEPROC(IntPtr user);
    public delegate int VIDEOCREATEPROC(uint width, uint height, uint videoType, IntPtr user);

    public struct xVideo_VIDEOPROC
    {
        /// <summary>
        /// These are raw function pointers. A delegate turned into one with
        /// Marshal.GetFunctionPointerForDelegate must stay referenced while the native side may
        /// call it, or the garbage collector can reclaim it.
        /// </summary>
        public IntPtr close;    //OnTOPPanel CallBackVideoClose
        public IntPtr data;     //OntopPanel Data Pass to EVR-allocator DLL
        public IntPtr create;   //Used for experimental features a.k.a D3D11 surface MediaStreams
    }

    //
    // Audio/Video Channel State
    //
    public struct xVideo_ChannelInfo
    {
        public float AvgTimePerFrame;
        public int Height;
        public int Width;
        public int nChannels;           //Audio Number of Channels per channel
        public uint freq;               //Audio Frequency/Samplerate
        public uint wBits;              //Audio (Bit rate)
        /// <summary>
        /// A bool field marshals by default as a 4-byte Win32 BOOL, which makes this struct
        /// non-blittable.
        /// </summary>
        public bool floatingpoint;		//Audio (fixed point/floating point)
    }
}
