namespace EVMETOR.FOOD.Common
{
    /// <summary>
    /// 逻辑操作符类型
    /// </summary>
    public enum  LogicalOperator
    {
        /// <summary>
        /// 与(and)
        /// </summary>
        And,
        /// <summary>
        /// 或(or)
        /// </summary>
        Or,
    }

    /// <summary>
    /// 搜索代码标志
    /// </summary>
    public enum SearchCodeFlag
    {

        /// <summary>
        /// Members without a value follow the previous number, so ItemNo is 0 and CheckNo is 16.
        /// Inserting a member shifts every implicit value after it.
        /// </summary>
        ItemNo,    
        BranchNo,
        Custom,
        Supply, 
        Opertor,
        ClsNo,
        BrandNo,
        SupplyArea,
        CustomerArea,
        SaleMan,
        CustomValiad,
        SupplyAccount,
        CustomAccount,
        SupplyValiad, //13
        StockNo,
        VipType,
        CheckNo,
        /// <summary>
        /// CheckNoApp jumps to 60, and VipList then goes back to 17, so the numbering continues
        /// from there and does not follow the order of the list.
        /// </summary>
        CheckNoApp = 60,
        VipList = 17,        //17
        POListForPI,//18    根据laywaylist返回canceldate<>'1'AND 
        SSListForSO,//19    根据salelist 返回isout='0' AND cancel <>'1'
        SOListForSS,//20    根据SalePlanList 返回[State]='2' AND 
        PosPayWay,       //21
        PayWay,         //<user define>
        PlaceNo,  //<branch cls class place>
        ItemSubno,
        TransNo,
        APToBranchNo,
        DYToBranchNo,
        DISelectDOSheetNO,
        DOSelectAPSheetNO,
        DOSelectPISheetNO,
        DOSelectDYSheetNO,
        /// <summary>
        /// The explicit 32 matches the implicit count, so it holds the value in place if a member
        /// above is removed or added.
        /// </summary>
        DOToBranchNO=32,
        ALLBranchNO, 
        SubBranchNO,
        BaseCodeIN,
        BaseCodeOO,
        SaleWay=37,  //收货方式（销售方式）
        BranchCustom=38,  //分店与客户的对应关系参数
        BranchSysParam=39,  //通用后台系统参数界面分店的选择控件
        PosSysParam=40,    //通用前端后台系统参数界面收银机的选择控件
        /// <summary>
        /// 会员卡卡号
        /// </summary>
        CardID=44,     //通用的查询卡号 Posvip.subno
        /// <summary>
        /// 会员卡号
        /// </summary>
        CardNo=45,     //PosVip.[No]
        /// <summary>
        /// 会员姓名
        /// </summary>
        VipName=46, 
        BeginDate=47,  //生日起日
        EndDate=48,    //生日止日
        /// <summary>
        /// VipSpe10 is 49, apart from VipSpe1–9 at 51–59; 50 is unused.
        /// </summary>
        VipSpe10=49,   //会员特殊信息设置的10个字段：VipSpe1 VipSpe2 VipSpe3 VipSpe4 VipSpe5 VipSpe6 VipSpe7 VipSpe8 VipSpe9 VipSpe10
        VipSpe1=51,
        VipSpe2=52,
        VipSpe3=53,
        VipSpe4=54,
        VipSpe5=55,
        VipSpe6=56,
        VipSpe7=57,
        VipSpe8=58,
        VipSpe9=59,       //57-59换成通用档案的选择框
        OpertorAll=70,
        ROSelectDISheetNO=71,
        DOSelectMDSheetNO=72,
        POSBranchNo=74,
        Combine=75,
        Apart=76,
        ROSelectRTSheetNO=77,
    };
}
