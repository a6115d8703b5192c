/*
 * Two-member enum with implicit values Mode = 0 and Func = 1.
 */
namespace EVMETOR.FOOD.Client.UControls {
    using System;
    using System.Windows.Forms;

    public enum FunType
    {
        Mode,
        Func,
    }
}
