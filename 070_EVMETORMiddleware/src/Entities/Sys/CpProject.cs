using System.ComponentModel.DataAnnotations; 
using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Middleware.Entities.Sys
{
    /// <summary>
    /// 项目设定
    /// </summary>
    [Serializable]
    public class CpProject : BaseEntity
    {
        /// <summary>
        /// 项目编号 (0)
        /// </summary>
        public virtual int Id
        {
            // Id defaults to 0 when not set because it is a non-nullable int.
            get;
            set;

        }

        /// <summary>
        /// 项目名称 [必须] [副键] ("")
        /// </summary>
        public virtual string ProjectName
        {
            // ProjectName and Deptno together are documented as a required secondary key.
            get;
            set;

        }

        /// <summary>
        /// 厨部编号 [必须] [副键] ("")
        /// </summary>
        public virtual string Deptno
        {
            get;
            set;

        }

        /// <summary>
        /// 单据方式 A D S F N L ("")
        /// </summary>
        public virtual string PrintMode
        {
            get;
            set;

        }

        /// <summary>
        /// 单据样式 ("")
        /// </summary>
        public virtual string BillType
        {
            get;
            set;

        }

        /// <summary>
        /// 厨打联数 1-9 (0)
        /// </summary>
        public virtual int Cpnum
        {
            // Cpnum's documented range is 1 to 9, but the int default is 0, so a new object starts
            // outside that range until it is set.
            get;
            set;

        }

        /// <summary>
        /// 厨打配菜 (0)
        /// </summary>
        public virtual int Outnum
        {
            get;
            set;

        }

        /// <summary>
        /// 厨打机编号 (0)
        /// </summary>
        public virtual System.Nullable<int> Printer
        {
            // Printer is nullable, unlike Cpnum and Outnum, so an unset printer number arrives as
            // null rather than 0.
            get;
            set;

        }

        /// <summary>
        /// 厨打机模式 S串口通讯 "N"网络打印
        /// </summary>
        public virtual string PrinterMode
        {
            // PrinterMode is S for serial communication or N for a network printer, which decides
            // whether PortPrinter or Ipaddress is used.
            get;
            set;

        }

        /// <summary>
        /// 厨打一打印机名 [必须] ("")
        /// </summary>
        public virtual string Printer1
        {
            get;
            set;

        }

        /// <summary>
        /// 厨打二打印机名 [必须] ("")
        /// </summary>
        public virtual string Printer2
        {
            get;
            set;

        }

        /// <summary>
        /// 厨打三打印机名 [必须] ("")
        /// </summary>
        public virtual string Printer3
        {
            get;
            set;

        }

        /// <summary>
        /// 厨打通讯端口 [必须] ("LPT1")
        /// </summary>
        public virtual string PortPrinter
        {
            // The documented default is LPT1, but an auto-property starts as null unless something
            // assigns it.
            get;
            set;

        }

        /// <summary>
        /// 出纸端口切换 [必须] ("")
        /// </summary>
        public virtual string Port
        {
            get;
            set;

        }

        /// <summary>
        /// 羊牌半开否[必须] ("")
        /// </summary>
        public virtual string Sheep
        {
            get;
            set;

        }

        /// <summary>
        /// 自动切刀 [必须] ("")
        /// </summary>
        public virtual string Printcut
        {
            get;
            set;

        }

        /// <summary>
        /// 品码行距 (0)
        /// </summary>
        public virtual System.Nullable<int> Space
        {
            get;
            set;

        }

        /// <summary>
        /// 激光平面否 [必须] ("")
        /// </summary>
        public virtual string Prnstate
        {
            get;
            set;

        }

        /// <summary>
        /// 出纸减数量 (0)
        /// </summary>
        public virtual System.Nullable<int> Baksolu
        {
            get;
            set;

        }

        /// <summary>
        /// 握手码 (0)
        /// </summary>
        public virtual System.Nullable<int> Handshaking
        {
            get;
            set;

        }

        /// <summary>
        /// 校正码 (0)
        /// </summary>
        public virtual System.Nullable<int> SoluValid
        {
            get;
            set;

        }

        /// <summary>
        /// 厨打口现值 [必须] ("")
        /// </summary>
        public virtual string CommParm
        {
            get;
            set;

        }

        /// <summary>
        /// 出纸速度 (0)
        /// </summary>
        public virtual System.Nullable<int> PrnSpeed
        {
            get;
            set;

        }

        /// <summary>
        /// 打印机IP [必须] ("")
        /// </summary>
        public virtual string Ipaddress
        {
            get;
            set;

        }

        /// <summary>
        /// 打印机时间 (0)
        /// </summary>
        public virtual System.Nullable<int> Outtime
        {
            get;
            set;

        }

        public virtual System.Nullable<int> BtCpCode
        {
            get;
            set;

        }

        public virtual string CpPrint
        {
            get;
            set;

        }

        public virtual string OutPrint
        {
            get;
            set;

        }

        public virtual string Repno
        {
            get;
            set;

        }

        public virtual string Repno1
        {
            get;
            set;

        }

        public virtual string Dot
        {
            get;
            set;

        }

        public virtual string Printtruename
        {
            get;
            set;

        }

        public virtual System.Nullable<int> Baksolu1
        {
            get;
            set;

        }

        public virtual System.Nullable<int> Font
        {
            get;
            set;

        }

        public virtual string Alarm
        {
            get;
            set;

        }

        public virtual string Color
        {
            get;
            set;

        }

        public virtual string Alarmorder
        {
            get;
            set;

        }

        public virtual string Gsorder
        {
            get;
            set;

        }

        public virtual string PrintName
        {
            get;
            set;

        }

        public virtual string CpCode
        {
            get;
            set;

        }

        public virtual System.Nullable<int> Apnum
        {
            get;
            set;

        }

        public virtual System.Nullable<int> Bpnum
        {
            get;
            set;

        }

        public virtual string Repno2
        {
            get;
            set;

        }

        public virtual string Repno3
        {
            get;
            set;

        }

        public virtual string BpPrint
        {
            get;
            set;

        }

        public virtual string ApPrint
        {
            get;
            set;

        }

        /// <summary>
        /// DishNo, SeriesNo, TypeNo and the fields after it are not virtual, unlike the properties
        /// above; this matters if the entity is proxied or lazily loaded.
        /// </summary>
        public   string DishNo
        {
            get;
            set;
        }

        /// <summary>
        /// 传菜单位[联络器]
        /// </summary>
        public string SeriesNo
        {
            get;
            set;
        }

        /// <summary>
        /// 传普通单位[联络器]
        /// </summary>
        public string TypeNo
        {
            get;
            set;
        }

        /// <summary>
        /// 核价打印方式
        /// </summary>
        public string KPrintSaleMode
        {
            // This property shares its name with CpDishPrint.KPrintSaleMode, so it can carry a
            // per-dish value when the types are mapped to each other.
            get;
            set;
        }

        /// <summary>
        /// 是否使用小票打印区域
        /// </summary>
        public string IsReceiptPrintAreaProject
        {
            // This value is held as a string flag, not a bool, so callers compare it as text.
            get;
            set;
        }

        /// <summary>
        /// 厨部是否打配菜
        /// </summary>
        public string FdOutprintFlag
        {
            get;
            set;
        }

        /// <summary>
        /// 厨部叫起是否打厨房
        /// </summary>
        public string FdKitchenPrintFlag
        {
            get;
            set;
        }

    }
}
