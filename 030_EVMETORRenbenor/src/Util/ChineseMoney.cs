/*
 * Converts a decimal to uppercase Chinese money wording. It rounds to cents, turns the amount into
 * an integer digit string, and walks the digits left to right against a unit string aligned to the
 * right. The count p tracks runs of zeros so that one 零 goes in before the next non-zero digit.
 * The 元, 万 and 亿 positions get their own branch so their units can survive a zero digit. Amounts
 * that need more than 15 digits return 溢出.
 */
using System;

namespace EVMETOR.Renbenor.Util
{
    /// <summary>
    /// 格式化成中文金额
    /// </summary>
    public static class ChineseMoney
    {
        /// <summary>
        /// 小写金额转成大写金额
        /// </summary>
        /// <param name="D_Mstr_theMoney">小写金额</param>
        /// <returns>大写金额</returns>
        public static string UpMoney(decimal D_Mstr_theMoney)
        {
            string zhengshu = "零壹贰叁肆伍陆柒捌玖";             //汉字整数,数字zhengshu[i]为大写汉字数字
            string danwei = "万仟佰拾亿仟佰拾万仟佰拾元角分";    //声明汉字位置单位
            string digits = "";       //匹配整数
            string digit = "";       //求模辅因子
            string upperMoney = "";       //生成大写金额
            int i, j;               //循环变数
            string digitText = "";       //数字转出来的汉字
            string unitText = "";       //金额已处理掉整数的权位UT
            int p = 0;              //连续为"0"数次    
            // The sign is dropped, so -5 and 5 give the same text. Math.Round rounds half away from zero here,
            // so 2.345 becomes 2.35.
            D_Mstr_theMoney = Math.Round(Math.Abs(D_Mstr_theMoney), 2, MidpointRounding.AwayFromZero);   //四舍五入 保留小数点后两位
            // Multiplying by 100 folds jiao and fen into the integer; for example, 1005.30 becomes
            // "100530", which is six digits.
            digits = ((long)(D_Mstr_theMoney * 100)).ToString();              //将小写金额转换成整数字符串
            j = digits.Length;                                                //求出小写金额的整数字符串长度
            // 15 is the length of the unit string, so the largest accepted amount is
            // 9999999999999.99.
            if (j > 15) return "溢出";  //超过1万亿
            //汉字大写金额权位侧边对齐
            danwei = danwei.Substring(15 - j);
            //设置一个循环变数,依次处理每一位小写金额
            for (i = 0; i < j; i++)
            {
                // Once the unit string is cut to its last j characters, index i lines up with its
                // unit; for "100530" the units are 仟佰拾元角分.
                digit = digits.Substring(i, 1);   //取出小写金额的首位字符,做为数字型字符
                int num = Convert.ToInt32(digit);   //将数字字符转为数值
                //取出小写金额首位字符的权位
                //当i=j-3,或j-7,或j-11,或j-15时,小写金额每一万位的首位用作区分万，元，亿的字符
                if (i != (j - 3) && i != (j - 7) && i != (j - 11) && i != (j - 15))
                {
                    if (digit == "0")        //如果小写金额某位字符为零
                    {
                        digitText = "";          //那么大写金额这位字符置空
                        unitText = "";
                        p = p + 1;          //连续零的数量增加
                    }
                    else if (digit != "0" && p != 0)  //先非零，再连续为零
                    {
                        digitText = "零" + zhengshu.Substring(num, 1);
                        unitText = danwei.Substring(i, 1);
                        p = 0;
                    }
                    else
                    {
                        digitText = zhengshu.Substring(num, 1);
                        unitText = danwei.Substring(i, 1);
                        p = 0;
                    }
                }
                else        //当i=j-3,或j-7,或j-11,或j-15时
                {
                    if (digit != "0" && p != 0)
                    {
                        digitText = "零" + zhengshu.Substring(num, 1);
                        unitText = danwei.Substring(i, 1);
                        p = 0;
                    }
                    else if (digit != "0" && p == 0)
                    {
                        digitText = zhengshu.Substring(num, 1);
                        unitText = danwei.Substring(i, 1);
                        p = 0;
                    }
                    else if (digit == "0" && p >= 3)  //小写金额万位全为零字符时
                    {
                        digitText = "";
                        unitText = "";
                        p = p + 1;
                    }
                    else if (j >= 11)   //超过亿位
                    {
                        digitText = "";    //万位置空，因为亿位已有"亿"字
                        p = p + 1;
                    }
                    else                //万位不全为零时,万位置空，但保留"万"字
                    {
                        digitText = "";
                        unitText = danwei.Substring(i, 1);
                        p = p + 1;
                    }
                }
                // This overrides the branches above, so 元 and 亿 always appear at their positions,
                // even when that whole group is zero.
                if (i == (j - 11) || i == (j - 3))  //当i为小写金额万位和亿位的位置首时
                {
                    //把大写金额权位设置为"亿"或"万",因为原来的字符串长度都是从15开始算起,如果小写金额加整数部分不够15位,
                    //则不够部分用空字符串替代,所以原有的权位设置变数不能用,同时考虑小写金额尾数的连续零问题
                    unitText = danwei.Substring(i, 1);
                }
                // Traced for 1005.30: 壹仟, two skipped zeros, 零伍元, 叁角, then a final zero plus 整,
                // giving 壹仟零伍元叁角整.
                upperMoney = upperMoney + digitText + unitText;     //循环一次将生成的大写金额字符串连接一次,直到循环结束
                if ((i == j - 1) && (digit == "0"))  //当小写金额最后一位值为零时,全部
                {
                    upperMoney = upperMoney + '整';            //大写金额的权位都将被替换,添加"整"字
                }
            }
            // For 0, or anything that rounds to 0, the loop leaves only "整", so the whole result
            // is replaced.
            if (D_Mstr_theMoney == 0)
            {
                upperMoney = "零元整";
            }
            return upperMoney;
        }
    }
}
