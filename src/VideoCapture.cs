namespace xVideo
{
    //
    // CameraUtility Structs
    //
    public enum xVideo_CameraControlProperty : int
    {
        /// <summary>
        /// Ordinals 0-6, not bit flags, so one value names exactly one property.
        /// </summary>
        xVideo_CameraControl_Pan = 0x00000000,      //Pan is horizontal head movement
        xVideo_CameraControl_Tilt = 0x00000001,     //Tilt is vertical head movement
        xVideo_CameraControl_Roll = 0x00000002,     //Roll is rotation along the lens's optical axis
        xVideo_CameraControl_Zoom = 0x00000003,     //Zoom is focal length of the lens
        xVideo_CameraControl_Exposure = 0x00000004, //Exposure
        xVideo_CameraControl_Iris = 0x00000005,     //Iris is aperture for more depth of field
        xVideo_CameraControl_Focus = 0x00000006,    //Focus to a specified distance 
    }

    public enum xVideo_CameraControlFlags : uint
    {
        /// <summary>
        /// These are distinct bits, so test a caps value with &amp; rather than ==.
        /// </summary>
        xVideo_CameraControl_Flags_Auto = 0x00000001,   //This compensating value is determined automatically by the target hardware/driver
        xVideo_CameraControl_Flags_Manual = 0x00000002, //This value is manually controlled by the user
    }

    public struct xVideo_CameraProperyRange
    {
        public long pMin;				// lower bound.
        public long pMax;				// upper bound.
        public long pSteppingDelta;		// resolution
        public long pDefault;			// default value
        /// <summary>
        /// Declared long while xVideo_CameraControlFlags is uint, so cast before comparing with
        /// those flags.
        /// </summary>
        public long pCapsFlags;			// refer to 'xVideo_CameraControlFlags'
    }

    public enum xVideo_CaptureFlags : uint
    {
        xVideo_CaptureAudio = 0x00010066,   //CaptureFlag for xVideo_StartCapture(char *stream, uint DecoderFlags)
        xVideo_CaptureVideo = 0x00010080,   //Supported XRESOLUTION (4x001) + DECODEFLAG (0x00080000)
    }
}
