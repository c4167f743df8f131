namespace xVideo
{
    //
    // Video overlay Structs
    //
    public enum xVideo_ErrorCode : int
    {
        /// <summary>
        /// Only 0 means success. Check for xVideo_OK explicitly rather than treating the code as a
        /// bool.
        /// </summary>
        xVideo_OK = 0,                   //Everything OK
        xVideo_INVALIDCHAN = 1,          //invalid CHANNEL
        xVideo_UNKNOWN = 2,              //unknown error
        xVideo_NotInitialized = 3,       //Channel not Initialized
        xVideo_POSNOTAVAILABLE = 4,      //Position is not available
        xVideo_NODSHOW = 5,              //dshow not installed
        xVideo_INVALIDWINDOW = 6,        //invalid window
        xVideo_NOAUDIO = 7,              //no Audio
        xVideo_NOVIDEO = 8,              //no Video
        xVideo_ERRORMEM = 9,
        xVideo_ERRORCALLBACK = 10,
        xVideo_ERRORFLAG = 11,
        xVideo_NOTAVAILABLE = 12,
        xVideo_ERRORINIT = 13,           //Error in init
        xVideo_ALREADYREGISTERED = 14,
        xVideo_INVALIDREG = 15,
        xVideo_ERRORLOADFILE = 16,       //Error in Loading File
    }
    public enum xVideo_CONFIGS_VALUES : uint
    {
        /// <summary>
        /// Renderer choices 1-6 are values for the xVideo_CONFIG_VideoRenderer key, as the note
        /// here shows. They are listed highest first.
        /// </summary>
        xVideo_NULLVideo = 0x0006,     //SetConfig(...,xVideo_CONFIG_VideoRenderer, xVideo_NULLRenderer)
        xVideo_EVR = 0x0005,     //EVR Renderer (must be defined in DllMain)
        xVideo_VMR9WindowsLess = 0x0004,     //VMR9 with custom Allocator Set with SetConfig in Windows Mode
        xVideo_VMR7WindowsLess = 0x0003,     //VMR7 with custom Allocator Set with SetConfig in Windows Mode
        xVideo_VMR9 = 0x0002,     //VMR9 with custom Allocator Set with SetConfig
        xVideo_VMR7 = 0x0001,     //VMR7 with custom Allocator Set with SetConfig
        /// <summary>
        /// Derived from xVideo_NULLVideo: 6 + 10088 = 10094, so changing xVideo_NULLVideo also
        /// moves this value.
        /// </summary>
        xVideo_NULLAudio = xVideo_NULLVideo + 10088,     //Null Audio Renderer used for Analog TV
    }
}
