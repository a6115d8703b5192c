/*
 * Plain serializable record of one print project's configuration: printer choice and mode, port,
 * IP address, copy counts, alarm and colour options, and the dish, category and area fields that
 * tie a dish to the project. It contains no logic. Unset nullable ints stay null, while the
 * non-nullable Id, Cpnum, Outnum and AreaProjectid read 0 until assigned.
 */
using System;

namespace EVMETOR.Middleware.Models.Sys
{
    [Serializable]
    public class CpProjectModel
    {
        /// <summary>
        /// Unlike the int? project ids in CpDishPrintModel, this Id is non-nullable and defaults to
        /// 0.
        /// </summary>
        public virtual int Id { get; set; }
        public virtual string ProjectName { get; set; }
        public virtual string Deptno { get; set; }
        public virtual string PrintMode { get; set; }
        public virtual string BillType { get; set; }
        /// <summary>
        /// Cpnum and Outnum are plain ints, so an unset count reads 0 rather than null.
        /// </summary>
        public virtual int Cpnum { get; set; }
        public virtual int Outnum { get; set; }
        /// <summary>
        /// Printer is a nullable int, while Printer1 to Printer3 are separate string fields.
        /// Nothing here keeps them in step.
        /// </summary>
        public virtual int? Printer { get; set; }
        public virtual string PrinterMode { get; set; }
        public virtual string Printer1 { get; set; }
        public virtual string Printer2 { get; set; }
        public virtual string Printer3 { get; set; }
        public virtual string PortPrinter { get; set; }
        public virtual string Port { get; set; }
        public virtual string Sheep { get; set; }
        public virtual string Printcut { get; set; }
        public virtual int? Space { get; set; }
        public virtual string Prnstate { get; set; }
        public virtual int? Baksolu { get; set; }
        public virtual int? Handshaking { get; set; }
        public virtual int? SoluValid { get; set; }
        public virtual string CommParm { get; set; }
        public virtual int? PrnSpeed { get; set; }
        public virtual string Ipaddress { get; set; }
        public virtual int? Outtime { get; set; }
        public virtual int? BtCpCode { get; set; }
        public virtual string CpPrint { get; set; }
        public virtual string OutPrint { get; set; }
        public virtual string Repno { get; set; }
        public virtual string Repno1 { get; set; }
        public virtual string Dot { get; set; }
        public virtual string Printtruename { get; set; }
        public virtual int? Baksolu1 { get; set; }
        public virtual int? Font { get; set; }
        public virtual string Alarm { get; set; }
        public virtual string Color { get; set; }
        public virtual string Alarmorder { get; set; }
        public virtual string Gsorder { get; set; }
        public virtual string PrintName { get; set; }
        /// <summary>
        /// 出品机ID
        /// </summary>
        public virtual string CpCode { get; set; }
        /// <summary>
        /// 总单机起点编号
        /// </summary>
        public virtual int? Apnum { get; set; }
        /// <summary>
        /// 总单机终点编号
        /// </summary>
        public virtual int? Bpnum { get; set; }
        public virtual string Repno2 { get; set; }
        public virtual string Repno3 { get; set; }
        public virtual string BpPrint { get; set; }
        public virtual string ApPrint { get; set; }
        public virtual string IsReceiptPrintAreaProject { get; set; }
        /// <summary>
        /// 菜品id，用于联想
        /// </summary>
        public string DishNo { get; set; }
        /// <summary>
        /// 类型名
        /// </summary>
        public string Spec { get; set; }
        /// <summary>
        /// 出品机编号
        /// </summary>
        public string IntId { get; set; }

        public string SeriesNo { get; set; }

        public string TypeNo { get; set; }

        /// <summary>
        /// Non-nullable, so a project without an area still reads 0 here.
        /// </summary>
        public int AreaProjectid { get; set; }

        public string AreaProjectName { get; set; }

        public string Areano { get; set; }

        public string Areaname { get; set; }

        /// <summary>
        /// Uses the same codes as CpDishPrintModel.KPrintSaleMode. This class seeds no default,
        /// however, so a new instance holds null, which CpDishPrintModel.KPrintSaleModeText would
        /// show as 不厨打.
        /// </summary>
        public string KPrintSaleMode { get; set; }//厨打类型[0不厨打, 1柜台, 2 餐台, 3全部]

        /// <summary>
        /// No default here. Only "1" counts as set when the same code is read through
        /// CpDishPrintModel.Bool_FdOutprintFlag.
        /// </summary>
        public string FdOutprintFlag { get; set; }//出品标志[1=出品, 0=不出品]

        /// <summary>
        /// No default here. CpDishPrintModel.Bool_FdKitchenPrintFlag treats only "1" as on, so null
        /// and "0" both read as off.
        /// </summary>
        public string FdKitchenPrintFlag { get; set; }//厨打标志[1=厨打, 0=不出品]
    }
}
