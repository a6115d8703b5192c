/*
 * Parses an input code through ParseBarcodes using the global barcode settings in GParam and
 * reports whether it is a fresh-item code. For codes that parse that way, it checks that amount
 * codes are not in use, looks up the item's measure_flag, and rescales or doubles the parsed
 * quantity. Failures return false with a message in outMsg. Other codes return true with no item
 * lookup.
 */
using System;

using System.Linq;

using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Client.Common;

using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Util;



namespace EVMETOR.Renbenor.Client.Common
{
    /// <summary>
    /// 解析输入的条码
    /// </summary>
    public class ParseBarcodes2
    {
        /// <summary>
        /// 解析输入的条码
        /// </summary>
        /// <param name="inputText">输入的条码</param>
        /// <param name="bIsFreshItem">是否生鲜码</param>
        /// <param name="freshItemNo">解析后的货号</param>
        /// <param name="freshItemQnty">解析后的数量</param>
        /// <param name="freshItemAmt">解析后的金额</param>
        /// <param name="outMsg">提示消息</param>
        /// <returns>是否成功</returns>
        public bool ParseBarcode2(string inputText,ref bool bIsFreshItem, ref string freshItemNo,ref decimal freshItemQnty,ref decimal freshItemAmt,ref string outMsg)
        {
            //如果是生鲜的
            ParseBarcodes cls = new ParseBarcodes();

            // ParseBarcode's return value is stored as bIsFreshItem. When it is false, the method
            // still returns true, and the item number, quantity and amount keep whatever values
            // ParseBarcode left in them.
            bIsFreshItem = cls.ParseBarcode(inputText, GParam.PluFreshNo, GParam.PluFreshEan13Chk, GParam.IsPluBarWght, GParam.WeightLen, GParam.PluFreshAmt, ref freshItemNo, ref freshItemQnty, ref freshItemAmt);
            if (bIsFreshItem)    //如果是生鲜几码 需要转换数量
            {
                //如果是金额码 
                if (!GParam.IsPluBarWght)    //不支持金额码录入2014.02.17
                {
                    // When IsPluBarWght is false, even a successfully parsed fresh code is
                    // rejected.
                    outMsg = "不支持金额码录入！";
                    return false;
                }
                
                //依据货号查询商品的度量信息  ADD 2014.02.17
                ListParams listParams = new ListParams();
                listParams.Add("item_no", ComparOperators.Equal,ParamDataType.Str, freshItemNo);

                BDItemInfoBll bll = new BDItemInfoBll();   

                System.Data.DataTable dt = bll.Select(listParams);
                // A null table and an empty table are handled the same way: the method returns
                // false and names the item number in the message.
                if (dt==null|| dt.Rows.Count==0)
                {
                    outMsg =string.Format("没有货号为[{0}]的商品！",freshItemNo);
                    return false;
                }

                // Only the first matching row is read. A measure_flag other than 1 or 2 leaves the
                // parsed quantity unchanged.
                int MeasureFlag = SIString.TryInt(dt.Rows[0]["measure_flag"].ToString().Trim());   //计量单位
                if (MeasureFlag == 1)   //如果是计重
                {
                    // For example, with WeightDec at 100 a parsed weight of 1.25 becomes 125, and
                    // then 250 if IsQtyMultiply is on.
                    freshItemQnty = freshItemQnty * GParam.WeightDec;//数量就为重量*100得到整数  不能写死
                    if (GParam.IsQtyMultiply)  //2018.12.08 如果是（买几赠几）
                    {
                        freshItemQnty = freshItemQnty * 2;  
                    }
                        
                }
                else if (MeasureFlag == 2)     //否则 是计件
                {
                    if (GParam.IsQtyMultiply)  //2018.12.08 如果是（买几赠几）
                    {
                        freshItemQnty = freshItemQnty * 2;
                    }
                }

                // This runs after either branch and also after an unrecognised measure_flag, so a
                // fresh-item quantity is never returned as zero.
                if (freshItemQnty == 0)
                {
                    freshItemQnty = 1;      //有可能数量精度太小了,暂时
                }

            }

            return true;
        }
       
    }
}
