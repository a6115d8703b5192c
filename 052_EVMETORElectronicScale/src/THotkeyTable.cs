/*
 * Wraps a single 4-byte integer code for marshalling as a hotkey record.
 */
using System.Runtime.InteropServices;

namespace EVMETOR.ElectronicScale 
{
    /// <summary>
    /// 热键结构体，用于删除热键
    /// </summary>
    public struct THotkeyTable
    {
        [MarshalAs(UnmanagedType.I4)]
        public int LFCode;
    }
}
