/*
 * stubs/CoreDecoder.c: a plain stand-in for the native CoreDecoder.dll plugin of xVideo.
 *
 * Built by gcc into libCoreDecoder.so, which Mono loads for [DllImport("CoreDecoder.dll")]
 * (stubs/stubs.targets). This host has no hardware video decoder: only the software decoder
 * (VideoHWDecoders.SoftwareDecoder) is there; CUDA, DXVA2 and QuickSync are not.
 */
enum { SoftwareDecoder = 0, CUDADecoder = 1, DXVA2Decoder = 2, IntelQuickSync = 3 };   /* VideoHWDecoders */

static int enabled = SoftwareDecoder;   /* the decoder in use */

int xVideo_CheckHardwareDecoder(int decoder)
{
    return decoder == SoftwareDecoder;
}

int xVideo_EnableHardwareDecoder(int decoder)
{
    if (!xVideo_CheckHardwareDecoder(decoder))
        return 0;
    enabled = decoder;
    return 1;
}
