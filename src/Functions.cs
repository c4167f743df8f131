/*
 * Declares the exports of two unmanaged libraries, xVideo.dll and CoreDecoder.dll, as static
 * extern methods so managed code can call them through P/Invoke. The creation calls return a uint,
 * the same type that the chan parameter of the later channel, window, filter, callback and effect
 * calls takes. Several calls hand managed delegates to native code, and the effect parameter calls
 * are overloaded so one export can receive different structs by reference. No CharSet or
 * CallingConvention is set, so the runtime defaults apply throughout.
 */
using System;
using System.Runtime.InteropServices;

namespace xVideo
{
    //
    // xVideo.dll exports
    //
    public static class Functions
    {
        /// <summary>
        /// filename is marshaled with the default DllImport character set, since none is given. win
        /// is passed as a raw handle value.
        /// </summary>
        [DllImport("xVideo.dll")]
        public static extern uint xVideo_StreamCreateFile(string filename, int pos, IntPtr win, uint flags);
        [DllImport("xVideo.dll")]
        public static extern int xVideo_StreamFree(uint chan);
        [DllImport("xVideo.dll")]
        public static extern uint xVideo_CaptureCreate(int audio, int video, int aprofile, int vprofile, IntPtr win, uint flags);
        /// <summary>
        /// proc is turned into a native function pointer for the call. If native code keeps that
        /// pointer after returning, the caller must keep the delegate referenced, or the garbage
        /// collector may reclaim it and the pointer becomes invalid.
        /// </summary>
        [DllImport("xVideo.dll")]
        public static extern int xVideo_CaptureGetDevices(uint type, CallBackEnumerator proc, int flags, IntPtr user);

        [DllImport("xVideo.dll")]
        public static extern int xVideo_ChannelPlay(uint chan);
        [DllImport("xVideo.dll")]
        public static extern int xVideo_ChannelPause(uint chan);
        [DllImport("xVideo.dll")]
        public static extern int xVideo_ChannelStop(uint chan);
        [DllImport("xVideo.dll")]
        public static extern uint xVideo_ChannelGetState(uint chan);
        [DllImport("xVideo.dll")]
        public static extern double xVideo_ChannelGetLength(uint chan, uint mode);
        [DllImport("xVideo.dll")]
        public static extern double xVideo_ChannelGetPosition(uint chan, uint mode);
        [DllImport("xVideo.dll")]
        public static extern int xVideo_ChannelSetPosition(uint chan, double pos, uint mode);
        /// <summary>
        /// info is passed by reference, so native code writes into the caller's struct in place and
        /// the filled fields are visible after the call.
        /// </summary>
        [DllImport("xVideo.dll")]
        public static extern int xVideo_ChannelGetInfo(uint chan, ref xVideo_ChannelInfo info);
        [DllImport("xVideo.dll")]
        public static extern int xVideo_ChannelSetAttribute(uint chan, uint attrib, float value);

        /// <summary>
        /// window is an int here, while xVideo_ChannelAddWindow returns a uint and
        /// xVideo_ChannelResizeWindow takes a uint window. Values moving between these calls
        /// therefore need a cast.
        /// </summary>
        [DllImport("xVideo.dll")]
        public static extern int xVideo_ChannelSetWindow(uint chan, int window, IntPtr win);
        [DllImport("xVideo.dll")]
        public static extern uint xVideo_ChannelAddWindow(uint chan, IntPtr win, int videoRenderer);
        [DllImport("xVideo.dll")]
        public static extern int xVideo_ChannelResizeWindow(uint chan, uint window, int left, int top, int right, int bottom);

        [DllImport("xVideo.dll")]
        public static extern int xVideo_ChannelGetConnectedFilters(uint chan, CallBackConnectedFilters proc, IntPtr user, uint types);
        [DllImport("xVideo.dll")]
        public static extern int xVideo_ShowFilterPropertyPage(uint chan, uint filter, IntPtr parent);
        [DllImport("xVideo.dll")]
        public static extern int xVideo_ChannelEnumerateStreams(uint chan, CallBackStreamEnumerator proc, IntPtr user, uint types);

        /// <summary>
        /// Keep the delegate passed here referenced from managed code until
        /// xVideo_ChannelRemCallbackSync is called for the channel. The garbage collector does not
        /// track the native copy of the pointer.
        /// </summary>
        [DllImport("xVideo.dll")]
        public static extern int xVideo_ChannelSetCallbackSync(uint chan, CallBackSync proc);
        [DllImport("xVideo.dll")]
        public static extern int xVideo_ChannelRemCallbackSync(uint chan);
        [DllImport("xVideo.dll")]
        public static extern int xVideo_ChannelSetAudioDevice(uint chan, int device);
        [DllImport("xVideo.dll")]
        public static extern int xVideo_ChannelSetColorValue(uint chan, int window, uint control, float value);
        [DllImport("xVideo.dll")]
        public static extern int xVideo_ChannelColorRange(uint chan, int window, uint control, ref xVideo_ColorsRange range);

        [DllImport("xVideo.dll")]
        public static extern uint xVideo_LoadPlugin(string filename, uint type);
        [DllImport("xVideo.dll")]
        public static extern int xVideo_RemovePlugin(uint plugin);
        /// <summary>
        /// All three delegates follow the same lifetime rule: hold references for as long as the
        /// library may call them. user is passed through unchanged.
        /// </summary>
        [DllImport("xVideo.dll")]
        public static extern int xVideo_SetCustomVRendData2(VIDEOCLOSEPROC close, VIDEODATAPROC data, VIDEOCREATEPROC create, IntPtr user);

        [DllImport("xVideo.dll")]
        public static extern uint xVideo_ChannelSetFX(uint chan, int type);
        [DllImport("xVideo.dll")]
        public static extern int xVideo_ChannelRemoveFX(uint chan, uint fx);
        /// <summary>
        /// These overloads share one export and differ only in the struct type marshaled by
        /// reference. C# picks the overload from the static type of data, and the native function
        /// receives whatever layout that struct has.
        /// </summary>
        [DllImport("xVideo.dll")]
        public static extern int xVideo_SetFXParameters(uint chan, uint fx, ref IntPtr data);
        [DllImport("xVideo.dll")]
        public static extern int xVideo_SetFXParameters(uint chan, uint fx, ref xVideoFX_PARAMEQ data);
        [DllImport("xVideo.dll")]
        public static extern int xVideo_SetFXParameters(uint chan, uint fx, ref xVideoFX_TEMPO data);
        [DllImport("xVideo.dll")]
        public static extern int xVideo_SetFXParameters(uint chan, uint fx, ref xVideoFX_CHANNELMIX data);
        [DllImport("xVideo.dll")]
        public static extern int xVideo_SetFXParameters(uint chan, uint fx, ref xVideoFX_REVERB data);
        [DllImport("xVideo.dll")]
        public static extern int xVideo_SetFXParameters(uint chan, uint fx, ref xVideoFX_FLANGER data);
        [DllImport("xVideo.dll")]
        public static extern int xVideo_SetFXParameters(uint chan, uint fx, ref xVideoFX_CHORUS data);
        [DllImport("xVideo.dll")]
        public static extern int xVideo_SetFXParameters(uint chan, uint fx, ref xVideoFX_COMPRESSOR data);
        [DllImport("xVideo.dll")]
        public static extern int xVideo_SetFXParameters(uint chan, uint fx, ref xVideoFX_ECHO data);
        /// <summary>
        /// The getter overloads pass data by reference so the native call can fill it. The ref
        /// IntPtr form exchanges a single pointer-sized value rather than a struct.
        /// </summary>
        [DllImport("xVideo.dll")]
        public static extern int xVideo_GetFXParameters(uint chan, uint fx, ref IntPtr data);
        [DllImport("xVideo.dll")]
        public static extern int xVideo_GetFXParameters(uint chan, uint fx, ref xVideoFX_PARAMEQ data);
        [DllImport("xVideo.dll")]
        public static extern int xVideo_GetFXParameters(uint chan, uint fx, ref xVideoFX_TEMPO data);
        [DllImport("xVideo.dll")]
        public static extern int xVideo_GetFXParameters(uint chan, uint fx, ref xVideoFX_CHANNELMIX data);
        [DllImport("xVideo.dll")]
        public static extern int xVideo_GetFXParameters(uint chan, uint fx, ref xVideoFX_REVERB data);
        [DllImport("xVideo.dll")]
        public static extern int xVideo_GetFXParameters(uint chan, uint fx, ref xVideoFX_FLANGER data);
        [DllImport("xVideo.dll")]
        public static extern int xVideo_GetFXParameters(uint chan, uint fx, ref xVideoFX_CHORUS data);
        [DllImport("xVideo.dll")]
        public static extern int xVideo_GetFXParameters(uint chan, uint fx, ref xVideoFX_COMPRESSOR data);
        [DllImport("xVideo.dll")]
        public static extern int xVideo_GetFXParameters(uint chan, uint fx, ref xVideoFX_ECHO data);
    }

    //
    // CoreDecoder.dll exports
    //
    public static class CoreDecoder
    {
        /// <summary>
        /// These declarations bind to CoreDecoder.dll, a separate library that is loaded on first
        /// call. If the file is missing, the failure only surfaces then, as a DllNotFoundException.
        /// </summary>
        [DllImport("CoreDecoder.dll")]
        public static extern int xVideo_CheckHardwareDecoder(VideoHWDecoders decoder);
        [DllImport("CoreDecoder.dll")]
        public static extern int xVideo_EnableHardwareDecoder(VideoHWDecoders decoder);
    }
}
