/*
 * Holds one dish's kitchen-print (厨打) and output (出品) setup: raw code strings, nullable ids for up
 * to three projects, areas and output targets, and display names. Read-only properties turn each
 * code into a Chinese label and fall back to a default label for null, empty or unknown codes. The
 * constructor seeds OutMachineNo, OutMachineNo2, Outflag, KPrintSaleMode and FdOutprintFlag, so
 * their labels and flags start in defined states. The total-bill label is a chain: zdflag drives
 * zd_printflag, which ZDModeName reads, so zdflag is the only input that changes it.
 */
using System;

namespace EVMETOR.Middleware.Models.Sys
{
    [Serializable]
    public class CpDishPrintModel
    {
        public virtual string Dishno { get; set; }

        public virtual string Kind { get; set; }

        public virtual string Cpmode { get; set; }

        /// <summary>
        /// Id, Id2 and Id3 are nullable. A new instance holds null in each of them until a loader
        /// fills them, and no property in this class reads them.
        /// </summary>
        public virtual int? Id { get; set; }

        public virtual int? Id2 { get; set; }

        public virtual int? Id3 { get; set; }

        public virtual int? Areaid { get; set; }

        public virtual int? Areaid2 { get; set; }

        public virtual int? Areaid3 { get; set; }

        public virtual string Outmode { get; set; }

        public virtual int? Outid1 { get; set; }

        public virtual int? Outid2 { get; set; }

        public virtual int? Outid3 { get; set; }

        public virtual int? Areaout1 { get; set; }

        public virtual int? Areaout2 { get; set; }

        public virtual int? Areaout3 { get; set; }

        /// <summary>
        /// Outminute and Outminute2 are nullable ints that no logic here reads.
        /// </summary>
        public virtual int? Outminute { get; set; }

        public virtual int? Outminute2 { get; set; }

        public virtual string Outflag { get; set; }

        public virtual string CPOutModeName
        {
            get
            {
                string result = "不出品";
                // Only the exact string "1" yields 出品. Null, empty, "0", " 1" and any other value
                // all yield 不出品.
                if (!string.IsNullOrEmpty(Outflag) && Outflag.Equals("1"))
                {
                    result = "出品";
                }

                return result;
            }
        }

        /// <summary>
        /// Without these defaults, the string codes would start as null. The label properties
        /// already map null to their fallback labels, but Bool_FdOutprintFlag and the
        /// KPrintSaleMode label would then differ from the values seeded here.
        /// </summary>
        public CpDishPrintModel()
        {
            // "0" makes OutMachineName start at 不出品. OutMachineNo2 starts the same way.
            OutMachineNo = "0";
            OutMachineNo2 = "0";
            Outflag = "0";//是否出品
            // "3" makes KPrintSaleModeText start at 全部.
            KPrintSaleMode = "3";//厨打类型
            FdOutprintFlag = "0";//产品出品标志
        }

        public string DishName { get; set; }//菜品名称

        public string SeriesNo { get; set; }//类目编码

        public string SeriesName { get; set; }//类目名称

        public string TypeNo { get; set; }//分类编码

        public string TypeName { get; set; }//分类名称

        public string CPModeName
        {
            get
            {
                // Codes "1" and "2" get their own labels. Null, empty, "0" and any unlisted code
                // all fall through to 不厨打.
                if (string.IsNullOrEmpty(Cpmode) || Cpmode == "0")
                {
                    return "不厨打";
                }
                else if (Cpmode == "1")
                {
                    return "厨打";
                }
                else if (Cpmode == "2")
                {
                    return "区域厨打";
                }
                return "不厨打";
            }
        }
         public string OutModeName
        {
            get
            {
                // Works like CPModeName but for Outmode: "1" gives 出品, "2" gives 区域出品, and
                // everything else gives 不出品.
                if (string.IsNullOrEmpty(Outmode) || Outmode == "0")
                {
                    return "不出品";
                }
                else if (Outmode == "1")
                {
                    return "出品";
                }
                else if (Outmode == "2")
                {
                    return "区域出品";
                }
                return "不出品";
            }
        }

        public string ZDModeName
        {
            get
            {
                // zd_printflag is computed from zdflag, so in practice this reads zdflag. True
                // becomes "0", which gives 打总单. False becomes "1", which gives 不打总单.
                if (string.IsNullOrEmpty(zd_printflag))
                {
                    return "未设置";
                }
                else if (zd_printflag == "1")
                {
                    return "不打总单";
                }
                else if (zd_printflag == "0")
                {
                    return "打总单";
                }
                return "不打总单";
            }
        }

        public string ProjectName { get; set; }

        public string ProjectName2 { get; set; }

        public string ProjectName3 { get; set; }

        public string OutName { get; set; }

        public string OutName2 { get; set; }

        public string OutName3 { get; set; }

        public string AreaProjectName { get; set; }

        public string AreaProjectName2 { get; set; }

        public string AreaProjectName3 { get; set; }

        public string AreaOutName { get; set; }

        public string AreaOutName2 { get; set; }

        public string AreaOutName3 { get; set; }

        public string ZDName { get; set; }

        public string zd_printflag
        {
            get
            {
                // The mapping is inverted: zdflag true gives "0" and false gives "1". A new
                // instance has zdflag false, so it reads "1".
                return zdflag ? "0" : "1";
            }
        }
        /// <summary>
        /// 打总单标志
        /// </summary>
        public bool zdflag { get; set; }


        /// <summary>
        /// Uses the same exact-"1" test on Outflag as CPOutModeName, so the flag and the label
        /// always agree.
        /// </summary>
        public bool CPOutFlag
        {
            get
            {
                return Outflag == "1";
            }
        }

        public string OutMachineNo { get; set; }

        public string OutMachineName
        {
            get
            {
                // Only "1", "2" and "3" name a machine. Any other value, including null and "0",
                // is shown as 不出品.
                if (string.IsNullOrEmpty(OutMachineNo) || OutMachineNo == "0")
                {
                    return "不出品";
                }
                else if (OutMachineNo == "1")
                {
                    return "出品机器1";
                }
                else if (OutMachineNo == "2")
                {
                    return "出品机器2";
                }
                else if (OutMachineNo == "3")
                {
                    return "出品机器3";
                }
                return "不出品";
            }
        }

        public virtual string OutMachineNo2 { get; set; }

        public string OutMachineName2
        {
            get
            {
                // Same mapping as OutMachineName, applied to OutMachineNo2.
                if (string.IsNullOrEmpty(OutMachineNo2) || OutMachineNo2 == "0")
                {
                    return "不出品";
                }
                else if (OutMachineNo2 == "1")
                {
                    return "出品机器1";
                }
                else if (OutMachineNo2 == "2")
                {
                    return "出品机器2";
                }
                else if (OutMachineNo2 == "3")
                {
                    return "出品机器3";
                }
                return "不出品";
            }
        }

        public string KPrintSaleMode { get; set; }//厨打类型[0不厨打, 1柜台, 2 餐台, 3全部]

        public string KPrintSaleModeText
        {
            get
            {
                // The codes follow the list in the KPrintSaleMode comment. An unknown code or null
                // falls to 不厨打, the same label as "0".
                switch (KPrintSaleMode)
                {
                    case "0":
                        return "不厨打"; 
                    case "1":
                        return "柜台";
                    case "2":
                        return "餐台";
                    case "3":
                        return "全部";
                    default:
                        return "不厨打";
                }
            }
        }

        public string FdOutprintFlag { get; set; }//出品标志[1=出品, 0=不出品]

        public bool Bool_FdOutprintFlag
        {
            get
            {
                // True only when the code is exactly "1". The constructor seeds "0", so a new
                // instance reads false.
                return !string.IsNullOrWhiteSpace(FdOutprintFlag) && FdOutprintFlag == "1";
            }
        }

        public string FdKitchenPrintFlag { get; set; }//厨打标志[1=厨打, 0=不出品]

        public bool Bool_FdKitchenPrintFlag
        {
            get
            {
                // FdKitchenPrintFlag gets no constructor default, so it starts as null and this
                // reads false until "1" is assigned.
                return !string.IsNullOrWhiteSpace(FdKitchenPrintFlag) && FdKitchenPrintFlag == "1";
            }
        }

        /// <summary>
        /// 类目编码
        /// </summary>
        public string LscSeriesNo { get; set; }
        /// <summary>
        /// 品名
        /// </summary>
        public string LscSpec { get; set; }
        /// <summary>
        /// 实际使用 类型
        /// </summary>
        public string LscSeriesNo_Normal { get; set; }
        /// <summary>
        /// 实际使用分类
        /// </summary>
        public string LscTypeNo_Normal { get; set; }
    }
}
