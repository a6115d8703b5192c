/*
 * Holds the VIP and stored-value settings for the whole process as static fields behind plain
 * get/set properties. Nothing in this class loads or checks them; each value is whatever a caller
 * last assigned, or its default. The defaults are false, zero, empty or "NONE". Access is not
 * synchronized, so every caller sees and changes the same copy. GFunc reads CardReadWirter,
 * VipNoPrefix and VipNoPostfix from here.
 */
using System.Windows.Forms;


using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.VIP
{
    /// <summary>
    /// 会员全局参数类
    /// </summary>
    public static class GVip
    {
        /// <summary>
        /// Free-text error holder; any caller may overwrite it, so it holds only the last message
        /// assigned.
        /// </summary>
        private static string _errMsg;

        public static string ErrMsg
        {
            get { return _errMsg; }
            set { _errMsg = value; }
        }

        /// <summary>
        /// Separate from the device cached inside GReader. GFunc.GetCardID uses only this one and
        /// shows a message when it is null.
        /// </summary>
        private static EVMETOR.Renbenor.Device.IReadWriter _devReadWirter = null;
        public static EVMETOR.Renbenor.Device.IReadWriter CardReadWirter
        {
            get { return _devReadWirter; }
            set { _devReadWirter = value; }
        }

        /// <summary>
        /// Defaults to false and changes only when a caller sets it.
        /// </summary>
        private static bool _isVipSav = false;
        public static bool IsVipSav
        {
            get { return _isVipSav; }
            set { _isVipSav = value; }
        }


        /// <summary>
        /// A plain stored int. The shown code gives it no mapping of its own, unlike
        /// GReader.VipCardType, which works out 1, 2 or 0 from a system parameter.
        /// </summary>
        private static int _vipCardType;
        public static int VipCardType
        {
            get { return _vipCardType; }
            set { _vipCardType = value; }
        }

        /// <summary>
        /// A plain stored int for the stored-value card type, with the same gap from
        /// GReader.VipSavCardType as VipCardType.
        /// </summary>
        private static int _vipSavCardType;
        public static int VipSavCardType
        {
            get { return _vipSavCardType; }
            set { _vipSavCardType = value; }
        }

        /// <summary>
        /// Starts as "NONE", matching the no-card entry in the list of type names below.
        /// </summary>
        private static string _vipIcCardType = "NONE";
        /// <summary>
        /// 会员IC卡类型
        /// 无卡：NONE 
        /// 磁卡：細語
        /// TI存储卡：灰小B 逍客 L-Core 黑小B AT88SC1604 金凯
        /// Mifare 1系列卡 ：Mifare1 Pro/Pro X System50
        /// SONY卡：Felica
        /// CPU卡：COS卡
        /// </summary>
        public static string VipIcCardType
        {
            get { return _vipIcCardType; }
            set { _vipIcCardType = value; }
        }


        /// <summary>
        /// 会员是否支持两种卡类型
        /// </summary>
        private static bool _isVipMultiType = false;
        /// <summary>
        /// 会员是否支持两种卡类型
        /// </summary>
        public static bool IsVipMultiType
        {
            get { return _isVipMultiType; }
            set { _isVipMultiType = value; }
        }

        /// <summary>
        /// 是否虚拟VIP卡
        /// </summary>
        private static bool _isVipNoInvisible = false;

        /// <summary>
        /// 是否虚拟VIP卡
        /// </summary>
        public static bool IsVipNoInvisible
        {
            get { return _isVipNoInvisible; }
            set { _isVipNoInvisible = value; }
        }

        /// <summary>
        /// 会员卡密码是否与储值一致
        /// </summary>
        private static bool _isVipSavSameUse = false;

        /// <summary>
        /// 会员卡密码是否与储值一致
        /// </summary>
        public static bool IsVipSavSameUse
        {
            get { return _isVipSavSameUse; }
            set { _isVipSavSameUse = value; }
        }
        
        /// <summary>
        /// 储值支付时是否需要输入密码
        /// </summary>
        private static bool _isVipSavPosNeedPwd = false;
        /// <summary>
        /// 储值支付时是否需要输入密码
        /// </summary>
        public static bool IsVipSavPosNeedPwd
        {
            get { return _isVipSavPosNeedPwd; }
            set { _isVipSavPosNeedPwd = value; }
        }

        /// <summary>
        /// 会员操作是否需要输入密码
        /// </summary>
        private static bool _isVipNeedPwd = false;
        /// <summary>
        /// 会员操作是否需要输入密码
        /// </summary>
        public static bool IsVipNeedPwd
        {
            get { return _isVipNeedPwd; }
            set { _isVipNeedPwd = value; }
        }

        /// <summary>
        /// 会员ID前辍
        /// </summary>
        private static string _vipNoPrefix = "";
        /// <summary>
        /// 会员ID前辍
        /// </summary>
        public static string VipNoPrefix
        {
            get { return _vipNoPrefix; }
            set { _vipNoPrefix = value; }
        }

        /// <summary>
        /// 会员ID后辍
        /// </summary>
        private static string _vipNoPostfix = "";
        /// <summary>
        /// 会员ID后辍
        /// </summary>
        public static string VipNoPostfix
        {
            get { return _vipNoPostfix; }
            set { _vipNoPostfix = value; }
        }

        /// <summary>
        /// 储值最低保留金额
        /// </summary>
        private static decimal _savMinAmt = 0;
        /// <summary>
        /// 储值最低保留金额
        /// </summary>
        public static decimal SavMinAmt
        {
            get { return _savMinAmt; }
            set { _savMinAmt = value; }
        }

        /// <summary>
        /// 储值按日控制次数
        /// </summary>
        private static bool _isSavPerdateCs = false;
        /// <summary>
        /// 储值按日控制次数
        /// </summary>
        public static bool IsSavPerdateCs
        {
            get { return _isSavPerdateCs; }
            set { _isSavPerdateCs = value; }
        }

        /// <summary>
        /// 储值按日控制次数
        /// </summary>
        private static long _savPerdateCs = 0;
        /// <summary>
        /// 储值按日控制次数
        /// </summary>
        public static long SavPerdateCs
        {
            get { return _savPerdateCs; }
            set { _savPerdateCs = value; }
        }

        /// <summary>
        /// 储值每单控制金额
        /// </summary>
        private static bool _isSavPerbillCs = false;
        /// <summary>
        /// 储值每单控制金额
        /// </summary>
        public static bool IsSavPerbillCs
        {
            get { return _isSavPerbillCs; }
            set { _isSavPerbillCs = value; }
        }

        /// <summary>
        /// 储值每单控制金额
        /// </summary>
        private static decimal _savPerbillCs = 0;
        /// <summary>
        /// 储值每单控制金额
        /// </summary>
        public static decimal SavPerbillCs
        {
            get { return _savPerbillCs; }
            set { _savPerbillCs = value; }
        }


        /// <summary>
        /// 会员积分可为零
        /// </summary>
        private static bool _vipJfZero = false;
        /// <summary>
        /// 会员积分可为零
        /// </summary>
        public static bool VipJfZero
        {
            get { return _vipJfZero; }
            set { _vipJfZero = value; }
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        private static bool _isAutoVipJfPay = false;
        /// <summary>
        /// 会员积分是否自动兑换现金
        /// </summary>
        public static bool IsAutoVipJfPay
        {
            get { return _isAutoVipJfPay; }
            set { _isAutoVipJfPay = value; }
        }

        /// <summary>
        /// Starts as string.Empty, not null, so callers can read its length without a null check.
        /// </summary>
        private static string _m1CardPwd = string.Empty;
        /// <summary>
        /// M1卡密码
        /// </summary>
        public static string M1CardPwd
        {
            get { return _m1CardPwd; }
            set { _m1CardPwd = value; }
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        private static bool _isVipBirthAwoke = false;
        /// <summary>
        /// 会员生日是否唤醒
        /// </summary>
        public static bool IsVipBirthAwoke
        {
            get { return _isVipBirthAwoke; }
            set { _isVipBirthAwoke = value; }
        }

        /// <summary>
        /// A day count that starts at 0.
        /// </summary>
        private static int _vipBirthDays = 0;
        /// <summary>
        /// 会员生日可用天数
        /// </summary>
        public static int VipBirthDays
        {
            get { return _vipBirthDays; }
            set { _vipBirthDays = value; }
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        private static bool _vipJfCheckStock = false;
        /// <summary>
        /// 兑换时是否检查商品可配库存
        /// </summary>
        public static bool VipJfCheckStock
        {
            get { return _vipJfCheckStock; }
            set { _vipJfCheckStock = value; }
        }

        /// <summary>
        /// 会员日类别
        /// </summary>
        public static string VipDateType { get; set; }

        /// <summary>
        /// 会员日日期
        /// </summary>
        public static string VipDate { get; set; }

        /// <summary>
        /// 会员卡是否可以写入
        /// </summary>
        public static bool VipNoUpdate { get; set; }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        private static bool _isVipKeyInput = false;
        /// <summary>
        /// 会员卡是都开启扫描枪关键字回车录入
        /// </summary>
        public static bool IsVipKeyInput
        {
            get { return _isVipKeyInput; }
            set { _isVipKeyInput = value; }
        }

        /// <summary>
        /// Defaults to false and has its own field, separate from IsVipKeyInput.
        /// </summary>
        private static bool _isVipKeyInputSave = false;
        /// <summary>
        /// 新关键字回车录入是否快捷储值
        /// </summary>
        public static bool IsVipKeyInputSave
        {
            get { return _isVipKeyInputSave; }
            set { _isVipKeyInputSave = value; }
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        private static bool _isVipMust = false;
        /// <summary>
        /// 是否必须先输入会员才开单
        /// </summary>
        public static bool IsVipMust
        {
            get { return _isVipMust; }
            set { _isVipMust = value; }
        }

        /// <summary>
        /// A separate flag from IsVipMust with its own field. The two can be set on their own and
        /// do not affect each other here.
        /// </summary>
        private static bool _isVipMustFisrt = false;
        /// <summary>
        /// 是否必须先输入会员才开单
        /// </summary>
        public static bool IsVipMustFisrt
        {
            get { return _isVipMustFisrt; }
            set { _isVipMustFisrt = value; }
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        private static bool _isVipSelLike = false;
        /// <summary>
        /// 选择会员是否可以模糊查询
        /// </summary>
        public static bool IsVipSelLike
        {
            get { return _isVipSelLike; }
            set { _isVipSelLike = value; }
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        private static bool _isVipGiftAlret = false;
        /// <summary>
        /// 是否可以无会员下领券
        /// </summary>
        public static bool IsVipGiftAlret
        {
            get { return _isVipGiftAlret; }
            set { _isVipGiftAlret = value; }
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        private static bool _isTotVip = false;
        /// <summary>
        /// 是否只能单笔交易使用一张会员
        /// </summary>
        public static bool IsTotVip
        {
            get { return _isTotVip; }
            set { _isTotVip = value; }
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        private static bool _vipRecharge = false;
        /// <summary>
        /// 积分兑换现金
        /// </summary>
        public static bool VipRecharge
        {
            get { return _vipRecharge; }
            set { _vipRecharge = value; }
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        private static bool _isStudyFlag = false;
        public static bool IsStudyFlag
        {
            get { return _isStudyFlag; }
            set { _isStudyFlag = value; }
        }

        /// <summary>
        /// 储值支付是否输入密码
        /// </summary>
        public static bool IsSavCardNoPwd { get; set; }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        private static bool _isPosLastSaleMan = false;
        /// <summary>
        /// 会员自动获取最近的营业员
        /// </summary>
        public static bool IsPosLastSaleMan
        {
            get { return _isPosLastSaleMan; }
            set { _isPosLastSaleMan = value; }
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        private static bool _isAutoDisplayVip = false;
        /// <summary>
        /// 销售页面自动显示会员信息
        /// </summary>
        public static bool IsAutoDisplayVip
        {
            get { return _isAutoDisplayVip; }
            set { _isAutoDisplayVip = value; }
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        private static bool _isAutoStorPay = false;
        /// <summary>
        /// 销售页面会员余额支持直接支付
        /// </summary>
        public static bool IsAutoStorPay
        {
            get { return _isAutoStorPay; }
            set { _isAutoStorPay = value; }
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        private static bool _isDisplayStorMoney = false;
        /// <summary>
        /// 销售页面显示会员余额
        /// </summary>
        public static bool IsDisplayStorMoney
        {
            get { return _isDisplayStorMoney; }
            set { _isDisplayStorMoney = value; }
        }

        /// <summary>
        /// Backing field for IsDisplayStore further down; the two public fields in between are not
        /// properties.
        /// </summary>
        private static bool _isDisplayStore = false;

        /// <summary>
        /// 重新计算会员折扣后可使用的电子券
        /// </summary>
        public static bool IsReturnVipSaleFace = false;
        /// <summary>
        /// 积分折现用于折扣的商品范围，空值时表示使用所有商品
        /// </summary>
        public static string JMVipUsedRange = "";
        /// <summary>
        /// 销售页面显示会员可用门店范围
        /// </summary>
        public static bool IsDisplayStore
        {
            get { return _isDisplayStore; }
            set { _isDisplayStore = value; }
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        private static bool _isCheckOriginalPassword = false;
        /// <summary>
        /// 重置密码时需要输入原密码
        /// </summary>
        public static bool IsCheckOriginalPassword
        {
            get { return _isCheckOriginalPassword; }
            set { _isCheckOriginalPassword = value; }
        }
    }
}
