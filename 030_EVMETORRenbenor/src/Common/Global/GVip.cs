/*
 * Holds process-wide member-card settings and device handles as static fields behind plain get/set
 * properties, so a value assigned anywhere is what every later reader in the process sees. Nothing
 * here loads, validates or locks the values. Each field keeps its initializer, or the type
 * default, until a caller assigns it, so settings must be written before the code that reads them
 * runs. Two reader objects are kept apart: a general IReadWriter and a RW_X86_MW_RF35LT_M1
 * instance, each null until set.
 */
using EVMETOR.Renbenor.Device;

namespace EVMETOR.Renbenor.Common.Global
{
    /// <summary>
    /// Being static, there is one copy of every value for the whole process and no instance to
    /// discard, so returning to defaults means assigning each property again.
    /// </summary>
    public static class GVip
    {
        #region Properties
        /// <summary>
        /// Null until a caller assigns a reader, so code reading CardReadWirter has to allow for
        /// null.
        /// </summary>
        private static IReadWriter _devReadWirter = null;

        /// <summary>
        /// Plain pass-through to _devReadWirter; assigning it does not open, close or dispose any
        /// device.
        /// </summary>
        public static IReadWriter CardReadWirter
        {
            get { return GVip._devReadWirter; }
            set { GVip._devReadWirter = value; }
        }


        /// <summary>
        /// Has no initializer, so it stays null until first set; callers that format or compare it
        /// need to allow for null.
        /// </summary>
        private static string _errMsg;

        public static string ErrMsg
        {
            get { return GVip._errMsg; }
            set { GVip._errMsg = value; }
        }
        
        
        /// <summary>
        /// Null by default and independent of _devReadWirter; assigning one reader object never
        /// changes the other.
        /// </summary>
        private static RW_X86_MW_RF35LT_M1 _mlVipM1 = null;
        /// <summary>
        /// Mifare One物理卡
        /// </summary>
        public static RW_X86_MW_RF35LT_M1 MlVipM1
        {
            get { return GVip._mlVipM1; }
            set { GVip._mlVipM1 = value; }
        }

        
        /// <summary>
        /// False by default, like every bool setting in this class except _isShowUS.
        /// </summary>
        private static bool _isVipSav = false;
        public static bool IsVipSav
        {
            get { return GVip._isVipSav; }
            set { GVip._isVipSav = value; }
        }

        
        /// <summary>
        /// Plain int, 0 by default; no range is enforced here, so any int assigned is stored as it
        /// is.
        /// </summary>
        private static int _vipCardType = 0;
        public static int VipCardType
        {
            get { return GVip._vipCardType; }
            set { GVip._vipCardType = value; }
        }

        /// <summary>
        /// Kept apart from _vipCardType; also 0 by default and equally unchecked.
        /// </summary>
        private static int _vipSavCardType = 0; 
        public static int VipSavCardType
        {
            get { return GVip._vipSavCardType; }
            set { GVip._vipSavCardType = value; }
        }

        /// <summary>
        /// Starts as the text "NONE" rather than null or empty, so an unset value reads as that
        /// literal.
        /// </summary>
        private static string _vipIcCardType = "NONE";
        public static string VipIcCardType
        {
            get { return GVip._vipIcCardType; }
            set { GVip._vipIcCardType = value; }
        }
        
        /// <summary>
        /// Independent of the card-type fields above; setting it changes none of them.
        /// </summary>
        private static bool _isVipMultiType = false;

        public static bool IsVipMultiType
        {
            get { return GVip._isVipMultiType; }
            set { GVip._isVipMultiType = value; }
        }

        private static bool _isVipNoInvisible = false;

        public static bool IsVipNoInvisible
        {
            get { return _isVipNoInvisible; }
            set { _isVipNoInvisible = value; }
        }

        private static bool _isVipSavSameUse = false;
        

        public static bool IsVipSavSameUse
        {
          get { return _isVipSavSameUse; }
          set { _isVipSavSameUse = value; }
        }

        private static bool _isVipSavPosNeedPwd = false;

        public static bool IsVipSavPosNeedPwd
        {
          get { return _isVipSavPosNeedPwd; }
          set { _isVipSavPosNeedPwd = value; }
        }

        private static bool _isVipNeedPwd = false;

        public static bool IsVipNeedPwd
        {
            get { return _isVipNeedPwd; }
            set { _isVipNeedPwd = value; }
        }

        
        /// <summary>
        /// Prefix and postfix both start as empty strings, not null, so concatenating them around a
        /// number works until a caller assigns null.
        /// </summary>
        private static string _vipNoPrefix = "";
        public static string VipNoPrefix
        {
            get { return GVip._vipNoPrefix; }
            set { GVip._vipNoPrefix = value; }
        }

        
        private static string _vipNoPostfix= "";

        public static string VipNoPostfix
        {
            get { return _vipNoPostfix; }
            set { _vipNoPostfix = value; }
        }

        /// <summary>
        /// A decimal that defaults to 0; nothing here checks that it is non-negative.
        /// </summary>
        private static decimal _savMinAmt = 0;

        public static decimal SavMinAmt
        {
            get { return _savMinAmt; }
            set { _savMinAmt = value; }
        }

        
        /// <summary>
        /// Flag paired by name with SavPerdateCs; that value keeps its own 0 default whether the
        /// flag is on or off.
        /// </summary>
        private static bool _isSavPerdateCs = false;

        public static bool IsSavPerdateCs
        {
            get { return _isSavPerdateCs; }
            set { _isSavPerdateCs = value; }
        }

        /// <summary>
        /// A long with no initializer, so 0 until assigned; unlike SavPerbillCs it is not a
        /// decimal.
        /// </summary>
        private static long _savPerdateCs;

        public static long SavPerdateCs
        {
            get { return _savPerdateCs; }
            set { _savPerdateCs = value; }
        }

        /// <summary>
        /// Flag paired by name with SavPerbillCs, which is a decimal, unlike the long SavPerdateCs.
        /// </summary>
        private static bool _isSavPerbillCs = false;

        public static bool IsSavPerbillCs
        {
            get { return _isSavPerbillCs; }
            set { _isSavPerbillCs = value; }
        }

        private static decimal _savPerbillCs;

        public static decimal SavPerbillCs
        {
            get { return _savPerbillCs; }
            set { _savPerbillCs = value; }
        }

       
        private static bool _vipJfZero = false;

        public static bool VipJfZero
        {
            get { return _vipJfZero; }
            set { _vipJfZero = value; }
        }

        private static bool _isAutoVipJfPay = false;
        public static bool IsAutoVipJfPay
        {
            get { return _isAutoVipJfPay; }
            set { _isAutoVipJfPay = value; }
        }

       
        /// <summary>
        /// Empty string by default, so it is null only if a caller assigns null.
        /// </summary>
        private static string _m1CardPwd = string.Empty;

        public static string M1CardPwd
        {
            get { return GVip._m1CardPwd; }
            set { GVip._m1CardPwd = value; }
        }

        
        private static bool _isVipBirthAwoke = false;

        public static bool IsVipBirthAwoke
        {
            get { return _isVipBirthAwoke; }
            set { _isVipBirthAwoke = value; }
        }

        /// <summary>
        /// Defaults to true, unlike every other bool setting in this class.
        /// </summary>
        private static bool _isShowUS = true;
        public static bool IsShowUS
        {
            get { return _isShowUS; }
            set { _isShowUS = value; }
        }
        
        
        /// <summary>
        /// No initializer, so 0 until assigned; a plain int with no range check.
        /// </summary>
        private static int _vipBirthDays;

        public static int VipBirthDays
        {
            get { return _vipBirthDays; }
            set { _vipBirthDays = value; }
        }

        private static bool _vipJfCheckStock = false;

        public static bool VipJfCheckStock
        {
            get { return _vipJfCheckStock; }
            set { _vipJfCheckStock = value; }
        }

        /// <summary>
        /// Stored as the string "0" rather than a number, so comparisons against it are text
        /// comparisons.
        /// </summary>
        private static string _vip_used_range = "0";

        public static string vip_used_range
        {
            get { return GVip._vip_used_range; }
            set { GVip._vip_used_range = value; }
        }

        /// <summary>
        /// 流水帐-是否显示顾客照片
        /// </summary>
        public static bool DisplayVipPhoto { get; set; }

        /// <summary>
        /// 类别明细-是否允许修改顾客密码
        /// </summary>
        public static bool PosVipEditPwd { get; set; }

        /// <summary>
        /// IsVipKeyInput and IsVipKeyInputSave are separate flags; setting one does not change the
        /// other.
        /// </summary>
        private static bool _isVipKeyInput = false;
        public static bool IsVipKeyInput
        {
            get { return _isVipKeyInput; }
            set { _isVipKeyInput = value; }
        }

        /// <summary>
        /// Has no initializer, but as a static bool it still starts false.
        /// </summary>
        private static bool _isVipKeyInputSave;
        public static bool IsVipKeyInputSave
        {
            get { return _isVipKeyInputSave; }
            set { _isVipKeyInputSave = value; }
        }

        private static bool _isVipMust = false;

        public static bool IsVipMust
        {
            get { return _isVipMust; }
            set { _isVipMust = value; }
        }

        private static bool _isVipMustFisrt = false;

        public static bool IsVipMustFisrt
        {
            get { return _isVipMustFisrt; }
            set { _isVipMustFisrt = value; }
        }

        private static bool _isVipSelLike = false;

        public static bool IsVipSelLike
        {
            get { return _isVipSelLike; }
            set { _isVipSelLike = value; }
        }

        private static bool _isRechargeIfPrint = false;

        public static bool IsRechargeIfPrint
        {
            get { return _isRechargeIfPrint; }
            set { _isRechargeIfPrint = value; }
        }

        private static bool _isVipGiftAlret = false;

        public static bool IsVipGiftAlret
        {
            get { return _isVipGiftAlret; }
            set { _isVipGiftAlret = value; }
        }

        /// <summary>
        /// 是否启用会员积分
        /// </summary>
        private static bool _isTotVip = false;

        public static bool IsTotVip
        {
            get { return _isTotVip; }
            set { _isTotVip = value; }
        }

        /// <summary>
        /// 对移动终端BAKV10结算需求添加的参数
        /// </summary>
        private static bool _isStudyFlag = false;

        /// <summary>
        /// 对移动终端BAKV10结算需求添加的参数
        /// </summary>
        public static bool IsStudyFlag
        {
            get { return _isStudyFlag; }
            set { _isStudyFlag = value; }
        }

        /// <summary>
        /// 对移动终端BAKV10结算需求添加的参数
        /// </summary>
        private static bool _isPosLastSaleMan = false;

        /// <summary>
        /// 对移动终端BAKV10结算需求添加的参数
        /// </summary>
        public static bool IsPosLastSaleMan
        {
            get { return _isPosLastSaleMan; }
            set { _isPosLastSaleMan = value; }
        }

        /// <summary>
        /// 对移动终端BAKV10结算需求添加的参数
        /// </summary>
        private static bool _isAutoDisplayVip = false;

        /// <summary>
        /// 对移动终端BAKV10结算需求添加的参数
        /// </summary>
        public static bool IsAutoDisplayVip
        {
            get { return _isAutoDisplayVip; }
            set { _isAutoDisplayVip = value; }
        }

        /// <summary>
        /// 对移动终端BAKV10结算需求添加的参数
        /// </summary>
        private static bool _isAutoStorPay = false;
        /// <summary>
        /// 对移动终端BAKV10结算需求添加的参数 
        /// 是否自动使用储值余额抵扣
        /// </summary>
        public static bool IsAutoStorPay
        {
            get { return _isAutoStorPay; }
            set { _isAutoStorPay = value; }
        }
        /// <summary>
        /// 对移动终端BAKV10结算需求添加的参数
        /// </summary>
        private static bool _isDisplayStorMoney = false;
        /// <summary>
        /// 对移动终端BAKV10结算需求添加的参数
        /// 是否显示储值的金额
        /// </summary>
        public static bool IsDisplayStorMoney
        {
            get { return _isDisplayStorMoney; }
            set { _isDisplayStorMoney = value; }
        }
        /// <summary>
        /// 对移动终端BAKV10结算需求添加的参数
        /// </summary>
        private static bool _isDisplayStore = false;
        /// <summary>
        /// 对移动终端BAKV10结算需求添加的参数
        /// </summary>
        public static bool IsDisplayStore
        {
            get { return _isDisplayStore; }
            set { _isDisplayStore = value; }
        }


        /// <summary>
        /// False by default and set independently of MlVipM1; nothing here keeps this flag and that
        /// reader object in step.
        /// </summary>
        private static bool _isMLVipM1 = false;

        public static bool IsMLVipM1
        {
            get { return GVip._isMLVipM1; }
            set { GVip._isMLVipM1 = value; }
        }
       
        #endregion
    }
}
