/*
 * Holds one announcement for SoundTask: a type code, its text, and the callbacks SoundTask
 * invokes.
 */
using System;

namespace Evmetor.Client.WinApps.POS.Common
{
    public class SoundParam
    {
        public int Type { get; set; }

        public string Text { get; set; }

        public Action<object> ActionOne { get; set; }

        public Action<int, string> ActionTwo { get; set; }
    }
}
