namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.PricingScale.Scale
{
    /// <summary>
    /// 鸿宝丰触摸秤命令格式数据
    /// 获取初始值    0x0A 0x4b 0x6b 0x36 0x0D 0x4b 0x6b 0x36 0x0A 0x0D    0x0A：换行 0x4b：K 0x6b：k0x36：6 0x0D：回车
    /// 返回值             Kg 000000     当 !,%,-,000000  的情况，前两位为状态代码，后面6字节为重量值
    /// 取重量          999999  
    /// 取金额            9999       字段长度为4区域
    /// </summary>
    public class HBFH : Base.BalanceBase
    {

        public HBFH()
        {
        }

        /// <summary>
        /// 得到称的名称类型
        /// </summary>
        /// <returns>称的名称类型</returns>
        public override string GetName()
        {
            return "鸿宝丰触摸秤";
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="decValue">当前值</param>
        /// <param name="retmsg">返回信息</param>
        /// <param name="durableFlag">称的数值是否稳定</param>
        /// <returns>成功或否</returns>
        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
            durableFlag = true;
            decValue = 0m;
            retmsg = "";
            string strTemp = "";
            _portCom.Write("\nKk6\r\nKk6\r");
            try
            {
                while (strTemp.Length < 21)
                {
                    strTemp += (char)_portCom.ReadChar();
                }
            }
            catch (System.TimeoutException)
            {
            }
            if (strTemp.Length == 21)
            {
                strTemp = strTemp.Substring(2, 7);
                if (!decimal.TryParse(strTemp, out decValue))
                {
                    retmsg = "未知数据！" + strTemp;
                    return false;
                }
                return true;
            }
            retmsg = "超时,未取到数据！";
            return false;
        }

        /// <summary>
        /// 去皮
        /// </summary>
        /// <returns></returns>
        public override bool SetWeight()
        {
            //0x0A 0x54 0x74 0x48 0x0D 0x54 0x74 0x48  0x0A 0x0D   
            _portCom.Write("\nTtH\r\nTtH\r");
            return true;
        }
    }
}
