/*
 * Extension methods for Windows Forms controls that pass delayed calls to UIAssistor.AsyncCall,
 * plus a helper that compares a caller-held _pointer with _callVaue.
 */
using System.Windows.Forms;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Base.Extensions
{
    public static class ControlExtension
    {
        /// <summary>
        /// 延时异步调用控件上名为_method的方法,_para为调用参数,_span为延时(毫秒)
        /// </summary>
        public static void AsyncCallWithPointer(this Control _ctl, string _method, object[] _para, int _span = 50)
        {
            UIAssistor.AsyncCall(_ctl, _method, _para, _span);
        }

        /// <summary>
        /// 确定指针是否发生变化
        /// </summary>
        public static bool GetPointerModifyStatus(this System.Windows.Forms.Control _ctl, ref int _pointer, int _callVaue)
        {
            // The comparison runs before the reset. With _pointer 10000000 and _callVaue 5 the
            // result is true and _pointer comes back as 0. Below 10000000, _pointer is left as it
            // was.
            bool _modify = (_pointer != _callVaue);
            if (_pointer > 9999999) _pointer = 0;
            return _modify;
        }

        public static void AsyncSetFocus(this Control _ctl, int _span = 100)
        {
            UIAssistor.AsyncCall(_ctl, "Focus", null, _span);
        }
    }
}
