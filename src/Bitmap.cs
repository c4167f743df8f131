using System;

namespace xVideo
{
    //
    // Bitmap Structures
    // 
    public struct xVideo_VideoBitmap
    {
        public int visible;             //Flag
        public int inLeft, inTop, inRight, inBottom;    //Region
        public float outLeft, outTop, outRight, outBottom;//Draw coordinates

        public float alphavalue;    //Alpha value
        public IntPtr transColor;    //Transparency color
        public IntPtr bmp;             //bitmap buffer
    }

    /// <summary>
    /// Stores edges, not a size: width is right - left, e.g. left 10 and right 110 give 100.
    /// </summary>
    public struct xVideo_RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }
}
