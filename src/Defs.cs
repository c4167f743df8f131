/*
 * Callback delegate types; the two enumeration callbacks receive each name marshalled as a
 * null-terminated UTF-16 string, plus an opaque user pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace xVideo
{
    //
    //xVideo DirectShow Definitions
    //
    public delegate int CallBackSplitterBD();

    public delegate void CallBackEnumProfiles(
            [MarshalAs(UnmanagedType.LPWStr)] string profile,
            /* user instance data */ IntPtr user);

    /// <summary>
    /// Also receives a Guid with each name.
    /// </summary>
    public delegate void CallBackEnumerator(
            [MarshalAs(UnmanagedType.LPWStr)] string name,
            Guid guid,
            /* user instance data */ IntPtr user);
}
