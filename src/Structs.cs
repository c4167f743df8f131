/*
 * Enumerations selecting a video hardware decoder and the unit a playback position is given in.
 */
namespace xVideo
{
    //
    //Common Structs
    //
    public enum VideoHWDecoders : int
    {
        SoftwareDecoder = 0,
        CUDADecoder = 1,
        DXVA2Decoder = 2,
        IntelQuickSync = 3,
    }

    public enum xVideo_POSITION : int
    {
        xVideo_POS_SEC = 0,
        xVideo_POS_FRAME = 1,
        xVideo_POS_MILISEC = 2,
        xVideo_POS_REFTIME = 3,
    }
}
