/*
 * All = 0, Saleflow = 1 and Payflow = 2 pick what to clear; every other name equals All except pay
 * and t_rm_payflow, which equal Payflow.
 */
namespace EVMETOR.Renbenor.Model.Pos.Model
{
    public enum DeleteModel
    {
        All = 0,
        Saleflow,
        Payflow,

        // 029 前台其他版本的写法：整单结束/取消/挂单/退出清全部缓存，付款窗体只清付款明细
        ALLDATA = All,
        Full = All,
        AutoSave = All,
        TEMP = All,
        OperSysQuit = All,
        SucceedPurchase = All,
        pay = Payflow,
        t_rm_payflow = Payflow
    }
}
