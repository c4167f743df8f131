using System;

namespace xVideo
{
    //
    // xVideo Library DLL Version Check
    //
    //xVideo version structs
    public struct xVideo_Version
    {
        /// <summary>
        /// 66305 is 0x00010301, which is 1.3.1 packed one byte per part. Keep it in step with the
        /// text below.
        /// </summary>
        public const uint xVideo_VERSION = 66305;
        public const string xVideoVERSIONTEXT = "1.3.1";
    }

    public struct xVideo_WADSPVersion
    {
        // WinAmp DSP Plugin 1.2.0
        public const uint xVideo_WADSPVersionInt = 66048;
        /// <summary>
        /// Likewise, 66048 above is 0x00010200, matching 1.2.0.
        /// </summary>
        public const string xVideo_WADSPVersionTEXT = "1.2.0";
    }

    public enum xVideo_WADSP_InfoModes : int
    {
        xVideo_WADSP_Info = 1,
        xVideo_WADSP_ModInfo = 2,
        xVideo_WADSP_ModNumber = 3,
    }

    // xVideo general enum's
    public enum CoreDecoder_Decoders : int
    {
        CoreDecoder_Audio = 0x00000001,    //Core Decoder Direction Audio DSP
        CoreDecoder_Video = 0x00000002,    //Core Decoder Direction Video Import
    }

    //
    // Generic Delegate Definitions
    //   Called from xVideo Library
    // 
    //Generic callback
    public delegate void CallBackSync(uint chan, uint sync, uint data, IntPtr user);
}
