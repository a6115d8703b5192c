using EVMETOR.ConfigAction.MT_Form;

namespace EVMETOR.ConfigAction.ELM_Form
{
    /// <summary>
    /// 查看已绑定的饿了么菜品 (stand-in: see FrmStandIn)
    /// </summary>
    public class FrmShowBindingDish : FrmStandIn
    {
        public FrmShowBindingDish()
            : base("已绑定菜品")
        {
        }
    }

    /// <summary>
    /// 饿了么餐厅接单模式 (stand-in: see FrmStandIn)
    /// </summary>
    public class FrmOrderModeSelect : FrmStandIn
    {
        public string ElmBranchNo { get; private set; }

        public FrmOrderModeSelect(string elmBranchNo)
            : base("接单模式")
        {
            ElmBranchNo = elmBranchNo;
        }
    }

    /// <summary>
    /// 获取饿了么餐厅订单 (stand-in: see FrmStandIn)
    /// </summary>
    public class FrmGetOrderDetail : FrmStandIn
    {
        public string ElmBranchNo { get; private set; }

        public FrmGetOrderDetail(string elmBranchNo)
            : base("订单明细")
        {
            ElmBranchNo = elmBranchNo;
        }
    }
}
