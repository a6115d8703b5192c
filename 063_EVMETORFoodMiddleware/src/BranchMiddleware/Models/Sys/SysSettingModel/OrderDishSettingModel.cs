using System;
using EVMETOR.Food.Branch.Core;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys.SysSettingModel
{
    /// <summary>
    /// 点单参数模型
    /// </summary>
    [Serializable]
    public class OrderDishSettingModel : Setting
    {
        /// <summary>
        /// Defaults for ordering screens and order printing.
        /// </summary>
        public OrderDishSettingModel()
        {
            SuitChangPrice = true;
            OrderdishMake = true;
            MemoMove = true;

            TogoPerson = true;
            Likesearch = true;
            DisplayDishType = false;
            DisplayDishSeries = true;

            PrintTotal = true;
            HangPrintTotal = true;
            PrintNum = 1;
            PrintTableNum = 1;

            // The pack amount is stored as text and exposed as decimal through PackAmount, so this
            // string is the value that gets kept.
            strPackAmount = "0.0";
            cbx_weixin_smcq = false;


            UseGetFoodMode = true;

            TogoKitchenPrint = false;
            TogoCheckOutPrint = false;
            TogoSendPrint = true;

            ZeroPriceFlag = true;
            HangUpKP = false;

            CallNotKP = false;
            CallNotOP = false;
            //桌台写二维码添加开始条件编号
            FromAutoPh = 1;
            // Range default is 1 to 9999. The summaries mention limits of 40 and 620, but this
            // class does not enforce them.
            ToAutoPh = 9999;
            MustCheckPh = false;
            AutoCheckPh = false;

            // Only matters when KcPrintTotal is on, which defaults to false.
            KcPrintTotalMode = 1;
            KcPrintTotal = false;

            PreMemberSwipe = false;
            //餐桌打开扫码点餐模式
            OpenScan = false;
        }

        /// <summary>
        /// 套餐切换价格
        /// </summary> 
        public bool SuitChangPrice { get; set; }

        /// <summary>
        /// 点单动态制作
        /// </summary> 
        public bool OrderdishMake { get; set; }

        /// <summary>
        /// 快捷备注自动插入
        /// </summary> 
        public bool MemoMove { get; set; }

        /// <summary>
        /// 套菜切换其它菜类别数量
        /// </summary> 
        public bool SuitChangOther { get; set; }

        /// <summary>
        /// 选择外卖自动获取人数
        /// </summary> 
        public bool TogoPerson { get; set; }

        /// <summary>
        /// 选择外卖自动获取点单人员
        /// </summary> 
        public bool TogoOperid { get; set; }

        /// <summary>
        /// 自由菜菜名输入提示
        /// </summary> 
        public bool ZySuit { get; set; }

        /// <summary>
        /// 菜名查找模糊匹配
        /// </summary> 
        public bool Likesearch { get; set; }

        /// <summary>
        /// 点单界面显示菜类
        /// </summary> 
        public bool DisplayDishType { get; set; }

        /// <summary>
        /// 点单界面显示菜类别
        /// </summary> 
        public bool DisplayDishSeries { get; set; }

        /// <summary>
        /// 菜品打印次数
        /// </summary>
        public int PrintNum { get; set; }

        #region set get

        /// <summary>
        /// 打包金额
        /// </summary>
        public decimal PackAmount
        {
            get
            {
                // Parsing goes through the helper, so a malformed stored string is turned into a
                // decimal in one place.
                return Extensions.TryDec(strPackAmount);
            }
            set
            {
                // decimal.ToString() keeps trailing zeros (2.50m becomes "2.50") and follows the
                // current culture's decimal separator.
                strPackAmount = value.ToString();
            }
        }
        /// <summary>
        /// Writing this string directly changes PackAmount as well, because both share one value.
        /// </summary>
        public string strPackAmount { get; set; }
        #endregion


        /// <summary>
        /// 在订单上合计所有的菜品
        /// </summary> 
        public bool PrintTotal { get; set; }

        #region 通用属性
        /// <summary>
        /// 切换桌号时从该桌台读取替换点单菜品的打印总数量
        /// </summary>
        public int PrintTableNum { get; set; }

        /// <summary>
        /// 客显界面上是否合计显示所有的菜品
        /// </summary>
        public bool KcPrintTotal { set; get; }

        // 客显界面上汇总菜品模式
        public int KcPrintTotalMode { set; get; }


        #endregion
        /// <summary>
        /// 在挂单显示是否合计所有的菜品
        /// </summary> 
        public bool HangPrintTotal { get; set; }

        /// <summary>
        /// 微信商城配送费扣除用户支付
        /// </summary> 
        public bool cbx_weixin_smcq { get; set; }

        /// <summary>
        /// wct3:必须验证人数
        /// </summary> 
        public bool MustCheckPh { get; set; }

        /// <summary>
        /// 外卖点单制作单
        /// </summary> 
        public bool TogoKitchenPrint { get; set; }

        /// <summary>
        /// 外卖点单结账单
        /// </summary> 
        public bool TogoCheckOutPrint { get; set; }

        /// <summary>
        /// 外卖点单送单单
        /// </summary> 
        public bool TogoSendPrint { get; set; }

        /// <summary>
        /// 点单界面使用下载模式(永久性下载)
        /// </summary> 
        public bool UseGetFoodMode { get; set; }

        /// <summary>
        /// 点单界面只显示时价菜和优惠方案进价菜
        /// </summary> 
        public bool ZeroPriceFlag { get; set; }


        /// <summary>
        /// 挂账是否厨打
        /// </summary>
        public bool HangUpKP { get; set; }

        /// <summary>
        ///催菜不厨打
        /// </summary>
        public bool CallNotKP { get; set; }

        /// <summary>
        /// 催菜不外带/外卖单
        /// </summary>
        public bool CallNotOP { get; set; }

        /// <summary>
        /// 桌位写二维码有介绍：选择编号开始，最少40行 / 检验是否有重复餐台!
        /// </summary>
        public int FromAutoPh { set; get; }

        /// <summary>
        /// 桌位写二维码有介绍：选择编号：结束 最大620行 / 检验是否有重复餐台!
        /// </summary>
        public int ToAutoPh { set; get; }

        /// <summary>
        /// 要求勾选：写二维码时检查结果 / 检验是否有重复餐台!
        /// </summary>
        public bool AutoCheckPh { set; get; }

        /// <summary>
        /// 厨打开关
        /// </summary>
        public bool IXTEREN_AutoReadInfo { get; set; }

        /// <summary>
        /// 结账打开关
        /// </summary>
        public bool IXTEREN_AutoCheckout { get; set; }

        /// <summary>
        /// 点单界面会员刷卡
        /// </summary>
        public bool PreMemberSwipe { get; set; }

        /// <summary>
        /// 餐桌打开扫码点餐模式【不下载到点单子界面】
        /// </summary>
        public bool OpenScan { get; set; }
    }
}
