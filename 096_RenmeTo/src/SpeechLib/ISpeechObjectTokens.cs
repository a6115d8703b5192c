/*
 * Declares an imported COM collection of speech object tokens that can be counted, fetched by
 * index and enumerated through IEnumerable.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SpeechLib
{
    [Guid("9285B776-2E7B-4BC0-B53E-580EB6FA967F"), TypeIdentifier]
    [ComImport, DefaultMember("Item")]
    public interface ISpeechObjectTokens : IEnumerable
    {
        [DispId(1)]
        int Count
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// DispId 0 is the COM default-value dispatch number, which matches Item being the default
        /// member.
        /// </summary>
        [DispId(0)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SpObjectToken Item([In] int Index);
    }
}
