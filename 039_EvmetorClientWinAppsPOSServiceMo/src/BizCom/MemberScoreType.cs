namespace Evmetor.Client.WinApps.POS.ServiceMode.BizCom
{
    /// <summary>
    /// 会员卡积分业务类型
    /// </summary>
    public enum MemberScoreType : byte
    {
        //收款送积分
        PosSale = 0,
        //积分转换
        Exchange = 1,
        //外部导入
        Import = 2,
        //积分抵现
        ScorePay = 3,
        //积分抵现退回
        ScorePayReturn = 4,
        //调整
        ScoreAddOrSub = 5,
        // 积分抵现反结算
        ScoreRePay = 6
    }
}
