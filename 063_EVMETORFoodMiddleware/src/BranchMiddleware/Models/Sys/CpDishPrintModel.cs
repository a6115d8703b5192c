/*
 * Holds one dish's kitchen-print and output routing settings as raw codes, and turns several of
 * those codes into Chinese display labels through read-only properties. Mode codes such as Cpmode,
 * Outmode, Outflag, OutMachineNo, KPrintSaleMode and the Fd flags are strings, while machine and
 * area slots are nullable ints paired with separately set name strings. Each label property reads
 * its code on every get and falls back to the "off" label for null, empty or unrecognised values.
 * The constructor seeds several codes so that a fresh instance reads as not outputting, with sale
 * mode 全部. Both zd_printflag and ZDModeName are derived from zdflag.
 */
using System;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys
{
	/// <summary>
	/// 品项列印
	/// </summary>
	[Serializable]
	public class CpDishPrintModel
	{
        /// <summary>
        /// 品项编号
        /// </summary>
        public virtual string Dishno
        {
            get;
            set;
        }

        #region 菜品厨打方式：0-不厨打，1-厨打，2-区域厨打
        /// <summary>
        /// 菜品厨打方式：0-不厨打，1-厨打，2-区域厨打
        /// </summary>
        public virtual string Kind
        {
            // Kind uses the same 0/1/2 codes as Cpmode but has no label property in this class, so
            // any display of Kind must map the code itself.
            get;
            set;
        }

        #endregion

        #region 点菜厨打方式：0-不厨打，1-厨打，2-区域厨打
        /// <summary>
        /// 点菜厨打方式：0-不厨打，1-厨打，2-区域厨打
        /// </summary>
        public virtual string Cpmode
        {
            // Cpmode is the code CPModeName reads, and every value other than "1" and "2" shows as
            // 不厨打.
            get;
            set;
        }

        #endregion

        #region 点菜厨打机器1
        /// <summary>
        /// 点菜厨打机器1
        /// </summary>
        public virtual int? Id
        {
            // Id, Id2 and Id3 are nullable machine slots whose display names live in ProjectName
            // to ProjectName3. Those names are set independently, so changing an id here does not
            // update its name.
            get;
            set;
        }

        #endregion

        #region 点菜厨打机器2
        /// <summary>
        /// 点菜厨打机器2
        /// </summary>
        public virtual int? Id2
        {
            get;
            set;
        }

        #endregion

        #region 点菜厨打机器3
        /// <summary>
        /// 点菜厨打机器3
        /// </summary>
        public virtual int? Id3
        {
            get;
            set;
        }


        #endregion

        #region 点菜项目区域厨打机器1
        /// <summary>
        /// 点菜项目区域厨打机器1
        /// </summary>
        public virtual int? Areaid
        {
            // Areaid to Areaid3 are paired by label with AreaProjectName to AreaProjectName3, but
            // nothing in this class links them.
            get;
            set;
        }

        #endregion

        #region 点菜项目区域厨打机器2
        /// <summary>
        /// 点菜项目区域厨打机器2
        /// </summary>
        public virtual int? Areaid2
        {
            get;
            set;
        }


        #endregion

        #region 点菜项目区域厨打机器3
        /// <summary>
        /// 点菜项目区域厨打机器3
        /// </summary>
        public virtual int? Areaid3
        {
            get;
            set;
        }


        #endregion

        #region 菜品出品方式：0-不出品，1-出品，2-区域出品
        /// <summary>
        /// 菜品出品方式：0-不出品，1-出品，2-区域出品
        /// </summary>
        public virtual string Outmode
        {
            // Outmode feeds OutModeName, while Outflag separately feeds CPOutModeName and
            // CPOutFlag. The two codes are independent, so an item can show 区域出品 from Outmode
            // while Outflag still reads 不出品.
            get;
            set;
        }

        #endregion

        #region 点菜项出品机器1
        /// <summary>
        /// 点菜项出品机器1
        /// </summary>
        public virtual int? Outid1
        {
            // Outid1 to Outid3 pair by label with OutName to OutName3 and are kept in step only by
            // whoever fills both.
            get;
            set;
        }

        #endregion

        #region 点菜项出品机器2
        /// <summary>
        /// 点菜项出品机器2
        /// </summary>
        public virtual int? Outid2
        {
            get;
            set;
        }

        #endregion

        #region 点菜项出品机器3
        /// <summary>
        /// 点菜项出品机器3
        /// </summary>
        public virtual int? Outid3
        {
            get;
            set;
        }


        #endregion

        #region 字段(AreaOut1):点菜项目区域出品机器1
        /// <summary>
        /// 字段(AreaOut1):点菜项目区域出品机器1
        /// </summary>
        public virtual int? Areaout1
        {
            // Areaout1 to Areaout3 pair by label with AreaOutName to AreaOutName3, with no link
            // between them in code.
            get;
            set;
        }


        #endregion

        #region 字段(AreaOut2):点菜项目区域出品机器2
        /// <summary>
        /// 字段(AreaOut2):点菜项目区域出品机器2
        /// </summary>
        public virtual int? Areaout2
        {
            get;
            set;
        }


        #endregion

        #region 字段(AreaOut3):点菜项目区域出品机器3
        /// <summary>
        /// 字段(AreaOut3):点菜项目区域出品机器3
        /// </summary>
        public virtual int? Areaout3
        {
            get;
            set;
        }


        #endregion

        #region 制作时间
        /// <summary>
        /// 制作时间
        /// </summary>
        public virtual int? Outminute
        {
            // Outminute and Outminute2 are both plain nullable ints under the same label, and
            // nothing in this class relates or checks them.
            get;
            set;
        }

        #endregion

        #region 制作时间
        /// <summary>
        /// 制作时间
        /// </summary>
        public virtual int? Outminute2
        {
            get;
            set;
        }

        #endregion

        #region 是否出品
        /// <summary>
        /// 是否出品
        /// </summary>
        public virtual string Outflag
        {
            // The constructor seeds Outflag to "0", so CPOutModeName and CPOutFlag both read as
            // not outputting until it is set to "1".
            get;
            set;
        }

        #endregion

        #region 菜品出品方式
        /// <summary>
        /// 菜品出品方式
        /// </summary>
        public virtual string CPOutModeName
        {
            get
            {
                string ReturnValue = "不出品";
                // The emptiness test stops Outflag.Equals from throwing when Outflag is null. Only
                // the exact string "1" yields 出品, so values such as "1 " or "Y" fall through to
                // 不出品.
                if (!String.IsNullOrEmpty(Outflag) && Outflag.Equals("1"))
                {
                    ReturnValue = "出品";
                }
                return ReturnValue;
            }
        }
        #endregion

        /// <summary>
        /// Seeds OutMachineNo, OutMachineNo2, Outflag and FdOutprintFlag to "0" and KPrintSaleMode
        /// to "3". A new item therefore shows 不出品 on both machine labels, is not outputting, has
        /// sale mode 全部 and has takeaway output off. Cpmode, Outmode and FdKitchenPrintFlag stay
        /// null, and their label properties also treat null as off.
        /// </summary>
        public CpDishPrintModel()
		{
            OutMachineNo = "0";
            OutMachineNo2 = "0";
            Outflag = "0";
            KPrintSaleMode = "3";
            FdOutprintFlag = "0";
		}

        /// <summary>
        /// 品项名称
        /// </summary>
        public string DishName { get; set; }

        /// <summary>
        /// 系列编号
        /// </summary>
        public string SeriesNo { get; set; }

        /// <summary>
        /// 系列名称
        /// </summary>
        public string SeriesName { get; set; }

        /// <summary>
        /// 类别编号
        /// </summary>
        public string TypeNo { get; set; }

        /// <summary>
        /// 类别名称
        /// </summary>
        public string TypeName { get; set; }

        /// <summary>
        /// 厨打方式名称
        /// </summary>

        public string CPModeName
        {
            get
            {
                // Null, empty and "0" share the 不厨打 result, and any other unknown code reaches the
                // final else with the same label; for example "9" shows 不厨打.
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
                else
                    return "不厨打";
            }
        }
        /// <summary>
        /// 出品方式名称
        /// </summary>

        public string OutModeName
        {
            get
            {
                // Follows the same fallback rule as CPModeName, but reads Outmode, so null or an
                // unknown code shows 不出品.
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
                else
                    return "不出品";
            }
        }

        /// <summary>
        /// 打总单方式名称
        /// </summary>
        public string ZDModeName
        {
            // The label follows zdflag through zd_printflag. With zdflag true the getter sees "0"
            // and shows 打总单; with zdflag false it sees "1" and shows 不打总单.
            get
            {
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
                else
                    return "不打总单";
            }
        }

        /// <summary>
        /// 点菜厨打机器1名称
        /// </summary>
        public string ProjectName { get; set; }

        /// <summary>
        /// 点菜厨打机器2名称
        /// </summary>
        public string ProjectName2 { get; set; }

        /// <summary>
        /// 点菜厨打机器3名称
        /// </summary>
        public string ProjectName3 { get; set; }

        /// <summary>
        /// 出品机器1名称
        /// </summary>
        public string OutName { get; set; }

        /// <summary>
        /// 出品机器2名称
        /// </summary>
        public string OutName2 { get; set; }

        /// <summary>
        /// 出品机器3名称
        /// </summary>
        public string OutName3 { get; set; }


        /// <summary>
        /// 点菜厨打区域1名称
        /// </summary>
        public string AreaProjectName { get; set; }

        /// <summary>
        /// 点菜厨打区域名称2
        /// </summary>
        public string AreaProjectName2 { get; set; }

        /// <summary>
        /// 点菜厨打区域名称3
        /// </summary>
        public string AreaProjectName3 { get; set; }

        /// <summary>
        /// 点菜出品区域1名称
        /// </summary>
        public string AreaOutName { get; set; }

        /// <summary>
        /// 点菜出品区域2名称
        /// </summary>
        public string AreaOutName2 { get; set; }

        /// <summary>
        /// 点菜出品区域3名称
        /// </summary>
        public string AreaOutName3 { get; set; }

        /// <summary>
        /// 品项类型不打总单名称
        /// </summary>
        public string ZDName { get; set; }

        /// <summary>
        /// 品项是否打总单方式
        /// </summary>
        public string zd_printflag
        {
            // zd_printflag is read-only and computed from zdflag with an inverted sense: true maps
            // to "0" and false maps to "1". To change it, set zdflag.
            get
            {
                if (zdflag)
                {
                    return "0";
                }
                else
                {
                    return "1";
                }

            }


        }

        /// <summary>
        /// 打总单
        /// </summary>
        public bool zdflag { get; set; }

        /// <summary>
        /// 是否出厨
        /// </summary>
        public bool CPOutFlag
        {
            // True only when Outflag is exactly "1". A null Outflag compares unequal here rather
            // than throwing.
            get { return (Outflag == "1" ? true : false); }
        }

        /// <summary>
        /// 出品机器1 编号
        /// </summary>
        public string OutMachineNo { get; set; }

        /// <summary>
        /// 出品机器1名称
        /// </summary>
        public string OutMachineName
        {
            get
            {
                // Codes "1" to "3" select one of three output machine labels. "0", null, empty or
                // any other value reads 不出品, so the constructor's "0" default shows 不出品.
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
                else
                    return "不出品";
            }
        }

        /// <summary>
        /// 出品机器2 编号
        /// </summary>
        public virtual string OutMachineNo2 { get; set; }

        /// <summary>
        /// 出品机器2名称
        /// </summary>
        public string OutMachineName2
        {
            get
            {
                // Uses the same mapping as OutMachineName, applied to OutMachineNo2, which also
                // starts at "0".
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
                else
                    return "不出品";
            }
        }
        /// <summary>
        /// 厨打销售方式：0-不厨打，1-柜台，2-餐台，3-全部
        /// </summary>
        public string KPrintSaleMode { get; set; }

        /// <summary>
        /// 厨打销售方式：0-不厨打，1-柜台，2-餐台，3-全部
        /// </summary>
        public string KPrintSaleModeText
        {
            get
            {
                // A null KPrintSaleMode matches no case and takes the default branch, so it reads
                // 不厨打 just like "0". The constructor's "3" reads 全部.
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
        /// <summary>
        /// 外卖出单标志
        /// </summary>
        public string FdOutprintFlag { get; set; }

        /// <summary>
        /// 外卖出单标志
        /// </summary>
        public bool Bool_FdOutprintFlag
        {
            get
            {
                // Only the exact string "1" gives true. Null or whitespace-only values fail the
                // first test, and values such as "Y" or "1 " fail the second. FdOutprintFlag
                // starts as "0", so this is false on a new instance.
                if (!string.IsNullOrWhiteSpace(FdOutprintFlag) && FdOutprintFlag == "1")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 外卖厨打标志
        /// </summary>
        public string FdKitchenPrintFlag { get; set; }

        /// <summary>
        /// 外卖厨打标志
        /// </summary>
        public bool Bool_FdKitchenPrintFlag
        {
            get
            {
                // Uses the same rule as Bool_FdOutprintFlag, but FdKitchenPrintFlag gets no
                // constructor default, so a new instance starts null and reads false.
                if (!string.IsNullOrWhiteSpace(FdKitchenPrintFlag) && FdKitchenPrintFlag == "1")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }


        /// <summary>
        /// 乐檬品项编号
        /// </summary>
        public string LscSeriesNo { get; set; }

        /// <summary>
        /// 乐檬规格
        /// </summary>
        public string LscSpec { get; set; }


        /// <summary>
        /// 乐檬 子项系列编号
        /// </summary>
        public string LscSeriesNo_Normal { get; set; }

        /// <summary>
        /// 乐檬系列类型
        /// </summary>
        public string LscTypeNo_Normal { get; set; }
    }
}
