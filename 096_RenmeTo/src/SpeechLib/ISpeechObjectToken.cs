/*
 * Declares an imported COM interface for a speech object token that exposes only its description
 * getter.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SpeechLib
{
    /// <summary>
    /// TypeIdentifier plus the GUID lets the runtime treat this interface as equivalent to any
    /// other type declared with the same GUID.
    /// </summary>
    [Guid("C74A3ADC-B727-4500-A84A-B526721C8B8C"), TypeIdentifier]
    [ComImport]
    public interface ISpeechObjectToken
    {
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription([In] int Locale = 0);
    }
}
