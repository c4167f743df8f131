/*
 * Wraps a native video engine's channels, effects, plugins and capture devices in managed classes,
 * with every operation going through the Functions or CoreDecoder interop calls. Common keeps the
 * current channel number and the last attribute values sent to it. Player and CapturePlayer create
 * a channel from a file or from devices and pass it to SetChannel, which resets volume, rate and
 * pan and then refills the filter and stream lists through callbacks. Audio_Effect holds the
 * channel and effect handle pair needed to tune or remove one effect. Capture lists device names
 * when constructed, and UserRendererPlayer registers three renderer callbacks.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace xVideo
{
    /// <summary>
    /// Binds one effect to one channel. The channel and handle pair stored in the constructor is
    /// what every Set and Get call passes to the engine, and zero in either field marks the effect
    /// as removed.
    /// </summary>
    public class Audio_Effect 
    {
        private uint handle;
        private uint channel;
        public Audio_Effect(uint chan,xVideo_FX effect)
        {
            channel = chan; 
            // The returned handle is stored without a check. If it is 0, RemoveFX later returns
            // false and never calls the engine.
            handle = Functions.xVideo_ChannelSetFX(chan,(int)effect);
        } 
        /// <summary>
        /// RemoveFX zeroes both fields, so after an explicit RemoveFX call this finalizer does
        /// nothing.
        /// </summary>
        ~Audio_Effect()
        {
            RemoveFX();
        }
        public bool RemoveFX()
        {
            // Returns false for an effect that was already removed or never got a handle, so the
            // engine is never asked twice.
            if ((channel == 0)||(handle == 0)) return false;
            bool removed = (Functions.xVideo_ChannelRemoveFX(channel, handle)>0);
            // Both fields are cleared whatever the engine returned, so a failed removal is not
            // attempted again.
            channel = 0;
            handle = 0;
            return removed;
        }
        /// <summary>
        /// The Set overloads differ only in the struct type passed. Each sends the stored channel
        /// and handle and returns the engine's result unchanged, and the ref lets the engine write
        /// back into the caller's value.
        /// </summary>
        public int SetFXParameters([In, Out] ref IntPtr data)
        {
            return Functions.xVideo_SetFXParameters(channel, handle, ref data);
        } 
        public int SetFXParameters([In, Out] ref xVideoFX_PARAMEQ data)
        {
            return Functions.xVideo_SetFXParameters(channel, handle, ref data);
        }        
        public int SetFXParameters([In, Out] ref xVideoFX_TEMPO data)
        {
            return Functions.xVideo_SetFXParameters(channel, handle, ref data);
        }        
        public int SetFXParameters([In, Out] ref xVideoFX_CHANNELMIX data)
        {
            return Functions.xVideo_SetFXParameters(channel, handle, ref data);
        }        
        public int SetFXParameters([In, Out] ref xVideoFX_REVERB data)
        {
            return Functions.xVideo_SetFXParameters(channel, handle, ref data);
        }       
        public int SetFXParameters([In, Out] ref xVideoFX_FLANGER data)
        {
            return Functions.xVideo_SetFXParameters(channel, handle, ref data);
        }      
        public int SetFXParameters([In, Out] ref xVideoFX_CHORUS data)
        {
            return Functions.xVideo_SetFXParameters(channel, handle, ref data);
        }       
        public int SetFXParameters([In, Out] ref xVideoFX_COMPRESSOR data)
        {
            return Functions.xVideo_SetFXParameters(channel, handle, ref data);
        }        
        public int SetFXParameters([In, Out] ref xVideoFX_ECHO data)
        {
            return Functions.xVideo_SetFXParameters(channel, handle, ref data);
        }
        /// <summary>
        /// The Get overloads hand the caller's variable to the engine by reference to be filled in,
        /// and return the engine's result unchanged.
        /// </summary>
        public int GetFXParameters([In, Out] ref IntPtr data)
        {
            return Functions.xVideo_GetFXParameters(channel, handle, ref data);
        }       
        public int GetFXParameters([In, Out] ref xVideoFX_PARAMEQ data)
        {
            return Functions.xVideo_GetFXParameters(channel, handle, ref data);
        }      
        public int GetFXParameters([In, Out] ref xVideoFX_ECHO data)
        {
            return Functions.xVideo_GetFXParameters(channel, handle, ref data);
        }        
        public int GetFXParameters([In, Out] ref xVideoFX_COMPRESSOR data)
        {
            return Functions.xVideo_GetFXParameters(channel, handle, ref data);
        }        
        public int GetFXParameters([In, Out] ref xVideoFX_CHORUS data)
        {
            return Functions.xVideo_GetFXParameters(channel, handle, ref data);
        }        
        public int GetFXParameters([In, Out] ref xVideoFX_FLANGER data)
        {
            return Functions.xVideo_GetFXParameters(channel, handle, ref data);
        }       
        public int GetFXParameters([In, Out] ref xVideoFX_CHANNELMIX data)
        {
            return Functions.xVideo_GetFXParameters(channel, handle, ref data);
        }        
        public int GetFXParameters([In, Out] ref xVideoFX_REVERB data)
        {
            return Functions.xVideo_GetFXParameters(channel, handle, ref data);
        }        
        public int GetFXParameters([In, Out] ref xVideoFX_TEMPO data)
        {
            return Functions.xVideo_GetFXParameters(channel, handle, ref data);
        }
    }

    /// <summary>
    /// Collects capture device names once, at construction, through engine callbacks that append to
    /// one fixed array for audio and one for video.
    /// </summary>
    public class Capture
    {
        /// <summary>
        /// Holds up to 1000 names each, in the order the callbacks arrive.
        /// </summary>
        string[] adevices = new string[1000];
        string[] vdevices = new string[1000];
        /// <summary>
        /// -1 means no device has been reported yet. After n callbacks the counter holds n - 1, the
        /// index of the last name.
        /// </summary>
        private int adevcount = -1;
        private int vdevcount = -1;
        public void CallBackVideoEnumerator([MarshalAs(UnmanagedType.LPStr)] string name, Guid guid, IntPtr user)
        {  
            // The counter is incremented before the store, so the first device lands at index 0.
            // The guid and user arguments are ignored.
            vdevcount++;
            vdevices[vdevcount] = name;            
        }
        public void CallBackAudioEnumerator([MarshalAs(UnmanagedType.LPStr)] string name, Guid guid, IntPtr user)
        {
            adevcount++;
            adevices[adevcount] = name;            
        }      
        public Capture()
        {
            // Video devices are enumerated first, then audio, and each callback appends only to
            // its own array.
            Functions.xVideo_CaptureGetDevices((uint)xVideo_CAPTURE.xVideo_CAPTURE_VIDEO_ENUMERATE, new CallBackEnumerator(CallBackVideoEnumerator), 0, IntPtr.Zero);
            Functions.xVideo_CaptureGetDevices((uint)xVideo_CAPTURE.xVideo_CAPTURE_AUDIO_ENUMERATE, new CallBackEnumerator(CallBackAudioEnumerator), 0, IntPtr.Zero); 
        }
        /// <summary>
        /// Returns the last filled index, not a count. For example, two devices give 1 and none
        /// gives -1.
        /// </summary>
        public int GetAudioDevices()
        {
            return adevcount;
        }
        public int GetVideoDevices()
        {
            return vdevcount;
        }
        public string GetAudioDeviceName(int device)
        {
            // With no devices, any index gives an empty string. Otherwise the index is not
            // compared with the count, so an unfilled slot below 1000 returns null.
            if (adevcount==-1) return "";
            return adevices[device];
        }
        public string GetVideoDeviceName(int device)
        {
            if (vdevcount == -1) return "";
            return vdevices[device];
        } 
    }
       

    /// <summary>
    /// Base for both players. It owns the channel number, cached attribute values, the filter and
    /// stream lists, and a borderless form used as the fullscreen render target.
    /// </summary>
    public class Common
    {
        /// <summary>
        /// Stays 0 until SetChannel receives a nonzero id. Every engine call in this class passes
        /// this value.
        /// </summary>
        uint chan;
        /// <summary>
        /// These hold the last values sent. The Get methods return them and do not query the
        /// engine.
        /// </summary>
        private float mPan = 0;
        private float mRate = 1;
        private float volume = 100;
        private float vAlpha = 100;
        /// <summary>
        /// filters and haspp are parallel arrays filled by the same callback, with filtercount as
        /// the last index used in both.
        /// </summary>
        string[] filters = new string[1000];
        bool[] haspp = new bool[1000];
        private int filtercount = -1;
        private int streamscount = -1;
        private xVideo_STREAMS[] streams = new xVideo_STREAMS[1000];
        /// <summary>
        /// The field keeps the delegate reachable for as long as this object lives.
        /// </summary>
        private CallBackSync syncProc; // the engine holds only its function pointer
        private Form videoForm;
        public Common()
        {
            videoForm = new Form();
            videoForm.BackColor = Color.Black;
            videoForm.DoubleClick+=onDoubleClickVideo;
            videoForm.WindowState = FormWindowState.Normal;
            videoForm.FormBorderStyle = FormBorderStyle.None;
            // The form covers the primary screen's full bounds, so fullscreen output always uses
            // that screen.
            videoForm.Bounds = Screen.PrimaryScreen.Bounds;
        }

        /// <summary>
        /// The window last given to SetWindow. Leaving fullscreen sends rendering back here, or to
        /// IntPtr.Zero if SetWindow was never called.
        /// </summary>
        IntPtr videoHandle;
        public void SetWindow(IntPtr Win)
        {
            videoHandle = Win; 
            Functions.xVideo_ChannelSetWindow(chan, 0, Win);
        }

        /// <summary>
        /// A double-click on the fullscreen form is how the user leaves fullscreen.
        /// </summary>
        void onDoubleClickVideo(object sender, EventArgs e) {
            SetFullscreen(false);
        }

        public void SetFullscreen(bool fullscreen)
        {
            // Entering fullscreen moves the render target to the form before showing it. Leaving
            // hides the form before moving the target back.
            if (fullscreen == true)
            {
                Functions.xVideo_ChannelSetWindow(chan, 0, videoForm.Handle);
                videoForm.Show();
            }
            else
            {
                videoForm.Hide();
                Functions.xVideo_ChannelSetWindow(chan, 0, videoHandle);
            }
        }


        /// <summary>
        /// Callback for the connected-filter list. A PP value above 0 records that the filter has a
        /// property page.
        /// </summary>
        void FilterEnumerator(IntPtr Filter, String filtername, Int32 PP, IntPtr user)
        {
            filtercount++;
            haspp[filtercount] = PP > 0;
            filters[filtercount] = filtername;
        }
        /// <summary>
        /// Appends one stream's details at the next index and returns 1 for every stream.
        /// </summary>
        private int StreamEnumerator(uint format, String name, uint index, Int32 enabled, IntPtr user)
        {
            streamscount++;
            streams[streamscount].name = name;
            streams[streamscount].enabled = enabled;
            streams[streamscount].index = index;
            streams[streamscount].format = format;
            return 1;
        }


        public void SetPan(int pan)
        {
            // Pan is cached as a float, but it only ever comes in as an int, so GetPan's cast
            // gives back the same number.
            mPan = pan;
            Functions.xVideo_ChannelSetAttribute(chan, (uint)xVideo_ATTRIBUTES.xVideo_ATTRIB_PAN, pan);
        }
        public int GetPan()
        {
            return (int)mPan;
        }

        public void SetRate(float rate)
        {
            mRate = rate;
            Functions.xVideo_ChannelSetAttribute(chan, (uint)xVideo_ATTRIBUTES.xVideo_ATTRIB_RATE, rate);
        }
        public float GetRate()
        {
            return mRate;
        }

        public void SetVolume(float vol)
        {
            volume = vol;
            Functions.xVideo_ChannelSetAttribute(chan, (uint)xVideo_ATTRIBUTES.xVideo_ATTRIB_VOL, vol);      
        }

        public float GetVolume()
        {
            return volume;
        }

        public void SetVideoAlpha(float alpha)
        {
            vAlpha = alpha;
            Functions.xVideo_ChannelSetAttribute(chan, (uint)xVideo_ATTRIBUTES.xVideo_ATTRIB_ALPHA, alpha);
        }

        public float GetVideoAlpha()
        {
            return vAlpha;
        }

        public uint GetChannel()
        {
            return chan;
        }

        /// <summary>
        /// The order matters. The new id is stored first so the attribute resets and enumerations
        /// target it. The counters are reset before enumerating so the callbacks refill from index
        /// 0. The constructors and failed creations pass 0, and these calls still go to the engine
        /// with channel 0.
        /// </summary>
        public void SetChannel(uint channel)
        {
            chan = channel;
            SetVolume(100);
            SetRate(1);
            SetPan(0);
            filtercount = -1;
            streamscount = -1;
            // The callback delegates are created inline for these calls.
            Functions.xVideo_ChannelGetConnectedFilters(chan, new CallBackConnectedFilters(FilterEnumerator), IntPtr.Zero, (uint)xVideo_PLUGIN.xVideo_PLUGIN_ALL);
            Functions.xVideo_ChannelEnumerateStreams(chan, new CallBackStreamEnumerator(StreamEnumerator), IntPtr.Zero, (uint)xVideo_PLUGIN.xVideo_PLUGIN_ALL);
        }

        public bool Play()
        {
            // An engine result above 0 counts as success. The same rule applies to Pause and Stop.
            return (Functions.xVideo_ChannelPlay(chan) > 0);
        }
        public bool Pause()
        {
            return (Functions.xVideo_ChannelPause(chan) > 0);
        }
        public bool Stop()
        {
            return (Functions.xVideo_ChannelStop(chan) > 0);
        }


        /// <summary>
        /// The mode sets the unit of the returned length. The same mode values are used for the
        /// position methods.
        /// </summary>
        public double Duration(xVideo_POSITION mode)
        {
            return Functions.xVideo_ChannelGetLength(chan, (uint)mode);
        } 

        public void SetPosition(double pos, xVideo_POSITION mode)
        {
            Functions.xVideo_ChannelSetPosition(chan, pos, (uint)mode);
        }
        public double GetPosition(xVideo_POSITION mode)
        {
            return Functions.xVideo_ChannelGetPosition(chan, (uint)mode);
        }
        public uint AddWindow(IntPtr win, int videoRenderer)
        {
            // Returns the engine's window id, which is the value ResizeWindow expects.
            return Functions.xVideo_ChannelAddWindow(chan, win, videoRenderer);
        }
        public void ResizeWindow(uint window, int left, int top, int right, int bottom)
        {
            Functions.xVideo_ChannelResizeWindow(chan, window, left, top, right, bottom);
        }
        public xVideo_ChannelState GetState()
        {
            return (xVideo_ChannelState)Functions.xVideo_ChannelGetState(chan);
        }
        public xVideo_ChannelInfo GetInfo()
        {
            xVideo_ChannelInfo info = new xVideo_ChannelInfo();
            // The engine fills the fresh struct through the ref.
            Functions.xVideo_ChannelGetInfo(chan, ref info);
            return info;
        }
        public int GetFilterCount()
        {
            // Turns the last index into a count, so no filters gives 0.
            return filtercount + 1;
        }
        public string GetFilterName(int filter)
        {
            if (filtercount < 0) return "";
            return filters[filter];
        }      
        /// <summary>
        /// The index is the one used with GetFilterName, cast to uint for the engine.
        /// </summary>
        public void ShowProperyPage(int filter, IntPtr win)
        {
            Functions.xVideo_ShowFilterPropertyPage(chan, (uint)filter, win);
        }
        public bool FilterHasPropertyPage(int filter)
        {
            // Example: with three filters, filtercount is 2. Index 2 reads the stored flag, and
            // index 3 returns false.
            if (filtercount >= filter)
                return (haspp[filter]);

            return false;
        } 
        
        /// <summary>
        /// Only an engine success clears the channel and resets the cached values and counters. On
        /// failure, all state, including chan, stays as it was.
        /// </summary>
        public bool StreamFree()
        {            
            videoForm.Refresh();
            if (Functions.xVideo_StreamFree(chan) > 0)
            {                
                chan = 0;
                // These calls run after chan is set to 0, so the reset values are sent to channel
                // 0.
                SetVolume(100);
                SetRate(1);
                SetPan(0);
                filtercount = -1;
                streamscount = -1;
                return true;
            }
            return false;
        }
        public uint GetStreamsCount()
        {
            // No streams gives -1 + 1 = 0.
            return (uint)(streamscount + 1);
        }
        public xVideo_STREAMS GetStreamInfo(int index)
        {
            return streams[index];
        }
        public void Set3DMode(int mode)
        {
            Functions.xVideo_ChannelSetAttribute(chan, (uint)xVideo_ATTRIBUTES.xVideo_ATTRIB_3DMODE, mode);
        }
        public bool SetCallbackSync(CallBackSync sync)
        {
            // The delegate is stored before registration, so it stays referenced even if
            // registration fails.
            syncProc = sync;
            return Functions.xVideo_ChannelSetCallbackSync(chan, sync) > 0;
        }
        public bool RemoveCallbackSync()
        {
            return (Functions.xVideo_ChannelRemCallbackSync(chan) > 0);
        }
        public bool SetAudioRenderer(int device)
        {
            return (Functions.xVideo_ChannelSetAudioDevice(chan, device)>0);
        }

        public void SetColorControlValue(xVideo_ColorControlsFlags control, float value)
        {
            Functions.xVideo_ChannelSetColorValue(chan, 0, (uint)control, value);
        }

        public void GetColorControlRange(xVideo_ColorControlsFlags control, ref xVideo_ColorsRange range)
        {
            // The control is written into range.type before the call, so the struct carries it to
            // the engine.
            range.type = (uint)control;
            Functions.xVideo_ChannelColorRange(chan, 0, (uint)control, ref range);
        }
    }
   

    /// <summary>
    /// Creates a capture channel from audio and video device indexes. Each Render variant differs
    /// only in the flags sent.
    /// </summary>
    public class CapturePlayer : Common
    {
        public CapturePlayer()
        {
            // Starts with channel 0 so the cached values and lists begin in their reset state.
            SetChannel(0);
        }
        ~CapturePlayer()
        {
            StreamFree();
        }
        /// <summary>
        /// StreamFree releases any previous channel first. If the engine returns 0, the channel
        /// stays 0 and the method returns false.
        /// </summary>
        public bool RenderDevices(int adevice, int vdevice, int aprofile, int vprofile, IntPtr winHhandle)
        {
            StreamFree();
            uint flags = (uint)xVideo_FLAGS.xVideo_FLAG_LAYOUT_DEFAULT | (uint)xVideo_FLAGS.xVideo_FLAG_3DMODE_DEFAULT;
            SetChannel(Functions.xVideo_CaptureCreate(adevice, vdevice, 0, 0, winHhandle, flags));
            return (GetChannel() > 0);
        }

        public bool RenderDevicesMix(int adevice, int vdevice, int aprofile, int vprofile, IntPtr winHhandle)
        {
            StreamFree();
            uint flags = (uint)xVideo_FLAGS.xVideo_FLAG_LAYOUT_DEFAULT | (uint)xVideo_FLAGS.xVideo_FLAG_3DMODE_DEFAULT;
            // Adds the audio mixer flag to the default layout and 3D mode.
            flags |= (uint)xVideo_FLAGS.xVideo_FLAG_AUDIO_MIXER;
            SetChannel(Functions.xVideo_CaptureCreate(adevice, vdevice, 0, 0, winHhandle, flags));
            return (GetChannel() > 0);
        }
        
        public bool RenderDevices2Dto3D(int adevice, int vdevice, int aprofile, int vprofile, IntPtr winHhandle)
        {
            StreamFree();
            // Uses the anaglyph 3D mode in place of the default 3D mode.
            uint flags = (uint)xVideo_FLAGS.xVideo_FLAG_LAYOUT_DEFAULT | (uint)xVideo_FLAGS.xVideo_FLAG_3DMODE_ANAGLYPH;
            SetChannel(Functions.xVideo_CaptureCreate(adevice, vdevice, 0, 0, winHhandle, flags));
            return (GetChannel() > 0);
        }
    }

    /// <summary>
    /// Plays files through one channel at a time and can load or remove three engine plugins. Each
    /// Render variant frees the old channel and creates a new one with its own flag set.
    /// </summary>
    public class Player : Common
    {
        /// <summary>
        /// Plugin handles, where 0 means not loaded. Each Use method checks its handle so loading
        /// and removal each happen at most once per state.
        /// </summary>
        private uint decHandle = 0;
        private uint splitterHandle = 0;
        private uint subHandle = 0;
        public Player()
        {
            SetChannel(0);
        }
        ~Player()
        {
            StreamFree();
        }
       
        public bool RenderFile(string filename, IntPtr winHandle)
        {
            StreamFree();
            uint flags = (uint)xVideo_FLAGS.xVideo_FLAG_LAYOUT_DEFAULT | (uint)xVideo_FLAGS.xVideo_FLAG_3DMODE_DEFAULT;
            // A return of 0 from the engine leaves the channel at 0, so the method returns false.
            SetChannel(Functions.xVideo_StreamCreateFile(filename, 0, winHandle, flags));
            return (GetChannel() > 0);
        }        
       
        public bool RenderFileMix(string filename, IntPtr winHandle)
        {
            StreamFree();
            uint flags = (uint)xVideo_FLAGS.xVideo_FLAG_LAYOUT_DEFAULT | (uint)xVideo_FLAGS.xVideo_FLAG_3DMODE_DEFAULT;
            flags |= (uint)xVideo_FLAGS.xVideo_FLAG_AUDIO_MIXER;
            SetChannel(Functions.xVideo_StreamCreateFile(filename, 0, winHandle, flags));
            return (GetChannel() > 0);
        }

        public bool RenderFile2Dto3D(string filename, IntPtr winHandle)
        {
            StreamFree();
            uint flags = (uint)xVideo_FLAGS.xVideo_FLAG_LAYOUT_DEFAULT | (uint)xVideo_FLAGS.xVideo_FLAG_3DMODE_ANAGLYPH;
            SetChannel(Functions.xVideo_StreamCreateFile(filename, 0, winHandle, flags));
            return (GetChannel() > 0);
        }
        public bool RenderFileSBSto3D(string filename, IntPtr winHandle)
        {
            StreamFree();
            // Replaces the default 3D mode with the horizontal one. The vertical variant below
            // does the same with the vertical flag.
            uint flags = (uint)xVideo_FLAGS.xVideo_FLAG_3DMODE_TO_HORIZONTAL | (uint)xVideo_FLAGS.xVideo_FLAG_LAYOUT_DEFAULT;
            SetChannel(Functions.xVideo_StreamCreateFile(filename, 0, winHandle, flags));
            return (GetChannel() > 0);
        }
        public bool RenderFileTBto3D(string filename, IntPtr winHandle)
        {
            StreamFree();
            uint flags = (uint)xVideo_FLAGS.xVideo_FLAG_3DMODE_TO_VERTICAL | (uint)xVideo_FLAGS.xVideo_FLAG_LAYOUT_DEFAULT;
            SetChannel(Functions.xVideo_StreamCreateFile(filename, 0, winHandle, flags));
            return (GetChannel() > 0);
        }  
        
        public void UseDecoders(bool enabled)
        {          	
            // Disabling removes a loaded plugin and clears the handle. Enabling loads only when no
            // handle is held, so repeated calls with the same value do nothing. If loading returns
            // 0, the next enable tries again.
            if (enabled == false && decHandle != 0)
            {
                Functions.xVideo_RemovePlugin(decHandle);
                decHandle = 0;
                return;
            }
            if (enabled == true && decHandle == 0)
            {
                decHandle = Functions.xVideo_LoadPlugin("CoreDecoder.dll", (uint)xVideo_PLUGIN.xVideo_PLUGIN_DECODER);
            }
        }

        public void UseSplitter(bool enabled)
        {         	
            if (enabled == false && splitterHandle != 0)
            {
                Functions.xVideo_RemovePlugin(splitterHandle);
                splitterHandle = 0;
                return;
            }
            if (enabled == true && splitterHandle == 0)
            {
                splitterHandle = Functions.xVideo_LoadPlugin("CoreSplitter.dll", (uint)xVideo_PLUGIN.xVideo_PLUGIN_SPLITTER);
            }
        }

        public void UseSubtitleAddon(bool enabled)
        {           	
            if (enabled == false && subHandle != 0)
            {
                Functions.xVideo_RemovePlugin(subHandle);
                subHandle = 0;
                return;
            }
            if (enabled == true && subHandle == 0)
            {
                subHandle  = Functions.xVideo_LoadPlugin("CoreSubtitle.dll", (uint)xVideo_PLUGIN.xVideo_PLUGIN_SUBTITLE);
            }
        }

        /// <summary>
        /// Goes straight to the CoreDecoder entry points without using any channel.
        /// </summary>
        public bool CheckHardwareDecoder(VideoHWDecoders decoder)
        {
            return (CoreDecoder.xVideo_CheckHardwareDecoder(decoder) > 0);
        }

        public bool EnableHardwareDecoder(VideoHWDecoders decoder)
        {
            return (CoreDecoder.xVideo_EnableHardwareDecoder(decoder) > 0);
        }
    }
   
    /// <summary>
    /// Registers user callbacks that the engine calls to create, feed and close a custom video
    /// renderer.
    /// </summary>
    public class UserRendererPlayer
    {
        /// <summary>
        /// The field is static, so each new instance replaces the array and only the latest three
        /// delegates stay referenced.
        /// </summary>
        static Delegate[] procs; // the engine holds only their function pointers
        public UserRendererPlayer([MarshalAs(UnmanagedType.FunctionPtr)]VIDEOCREATEPROC create, VIDEODATAPROC data, VIDEOCLOSEPROC close)
        {
            procs = new Delegate[] { create, data, close };
            // The engine call takes the callbacks in close, data, create order, which is the
            // reverse of this constructor's parameters.
            Functions.xVideo_SetCustomVRendData2(close, data, create, IntPtr.Zero);
        }

    }
}
