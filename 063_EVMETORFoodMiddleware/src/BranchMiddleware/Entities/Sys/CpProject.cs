using EVMETOR.Food.Branch.Core.Data;
using System;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Sys
{
    /// <summary>
    /// Serializable setup of one kitchen printing station with its printers, templates and
    /// over-quota handling.
    /// </summary>
    [Serializable]
    public class CpProject : BaseEntity
    {
        ///<summary>
        ///项目代号
        /// </summary>
        public virtual int Id { get; set; }

        ///<summary>
        ///名称
        /// </summary>
        public virtual string ProjectName { get; set; }

        ///<summary>
        ///部门
        /// </summary>
        public virtual string Deptno { get; set; }

        ///<summary>
        ///id类型
        ///1、打印+备注+加料+宣示 2、备注+加料+宣示+打印 3、宣示+备注+加料+打印
        ///4、备注+宣示+打印+加料 5、加料+宣示+备注+打印 6、加料+备注+打印+宣示
        /// </summary>
        public virtual string PrintMode { get; set; }

        ///<summary>
        ///单据类别：O、现吃Y、外卖X、夜宵I、宴席
        /// </summary>
        public virtual string BillType { get; set; }

        ///<summary>
        ///厨打分客
        /// </summary>
        public virtual int Cpnum { get; set; }

        ///<summary>
        ///外带分客
        /// </summary>
        public virtual int Outnum { get; set; }

        ///<summary>
        ///主打印机
        /// </summary>
        public virtual int? Printer { get; set; }

        ///<summary>
        ///主打印机模式，P端口IP 网口另计 ,L 连接本机打印机
        /// </summary>
        public virtual string PrinterMode { get; set; }

        ///<summary>
        ///打印机名
        /// </summary>
        public virtual string Printer1 { get; set; }

        ///<summary>
        ///打印机名二
        /// </summary>
        public virtual string Printer2 { get; set; }

        ///<summary>
        ///打印机名三
        /// </summary>
        public virtual string Printer3 { get; set; }

        ///<summary>
        ///端口
        /// </summary>
        public virtual string PortPrinter { get; set; }

        ///<summary>
        ///端口
        /// </summary>
        public virtual string Port { get; set; }

        ///<summary>
        ///通信参数
        /// </summary>
        public virtual string Sheep { get; set; }

        ///<summary>
        ///切纸模式
        /// </summary>
        public virtual string Printcut { get; set; }

        ///<summary>
        ///机器号编号
        /// </summary>
        public virtual int? Space { get; set; }

        ///<summary>
        ///状态
        /// </summary>
        public virtual string Prnstate { get; set; }

        ///<summary>
        ///后备方案 （只支持送餐机、并口打印机）
        /// </summary>
        public virtual int? Baksolu { get; set; }

        ///<summary>
        ///协议
        /// </summary>
        public virtual int? Handshaking { get; set; }

        ///<summary>
        ///可用方案 （同后备方案只支持送餐机、并口打印机
        /// </summary>
        public virtual int? SoluValid { get; set; }

        ///<summary>
        ///可用方案 （摆动机只有此参数）
        /// </summary>
        public virtual string CommParm { get; set; }

        ///<summary>
        ///打印速度
        /// </summary>
        public virtual int? PrnSpeed { get; set; }

        ///<summary>
        /// 打印机IP地址
        /// </summary>
        public virtual string Ipaddress { get; set; }

        ///<summary>
        /// 宣示时间
        /// </summary>
        public virtual int? Outtime { get; set; }

        ///<summary>
        /// 和“打印分类选项”里ch_cp_code对应
        /// </summary>
        public virtual int? BtCpCode { get; set; }

        ///<summary>
        ///打印至厨打单Y，否N，默认Y
        /// </summary>
        public virtual string CpPrint { get; set; }

        ///<summary>
        /// ///打印宣示单Y，否N，默认Y
        /// </summary>
        public virtual string OutPrint { get; set; }

        ///<summary>
        /// 默认厨打模板
        /// </summary>
        public virtual string Repno { get; set; }

        ///<summary>
        /// 默认宣示模板
        /// </summary>
        public virtual string Repno1 { get; set; }

        ///<summary>
        /// 是否打印点数
        /// </summary>
        public virtual string Dot { get; set; }

        ///<summary>
        /// 打印机真名，这个暂时没用到，默认空值
        /// </summary>
        public virtual string Printtruename { get; set; }

        ///<summary>
        /// 打印单据数，默认1
        /// </summary>
        public virtual int? Baksolu1 { get; set; }

        ///<summary>
        /// 打印字体大小 可用数0,1,4,5，既是所有中文全乘2，其中0为不改变，1为倍宽，4为倍高，5为倍宽倍高
        /// </summary>
        public virtual int? Font { get; set; }

        ///<summary>
        /// 是否启用声响提示点单超定额时
        /// </summary>
        public virtual string Alarm { get; set; }

        ///<summary>
        ///声音颜色：
        ///1：  2： 3： 4：   5：  6： 7：当前
        ///0：不响，1：‘DO’，2：‘RE’，3：‘MI’，4：‘FA’，5：‘SO’，6：‘LA’,7：‘XI’
        ///备注：下划线前面为就餐登记发送声音，后面为订单未所发送声音
        /// </summary>
        public virtual string Color { get; set; }

        ///<summary>
        /// 点单时超定额时是否需要责任人签名 Y：是 N：否
        /// </summary>
        public virtual string Alarmorder { get; set; }

        ///<summary>
        /// 是否启用项目管理中菜品加到点单前
        /// </summary>
        public virtual string Gsorder { get; set; }

        ///<summary>
        /// 项目打印名称
        /// </summary>
        public virtual string PrintName { get; set; }

        ///<summary>
        /// 主打印机对应OS系统打印机名称
        /// </summary>
        public virtual string CpCode { get; set; }

        ////////////////////// 超定额处理
        ///<summary>
        /// 厨打打印几次，默认为1
        /// </summary>
        public virtual int? Apnum { get; set; }

        ///<summary>
        /// 厨打打印几次，默认为1
        /// </summary>
        public virtual int? Bpnum { get; set; }

        ///<summary>
        /// 员工已签单后，超定额厨打模板，为空时直接用Repno的
        /// </summary>
        public virtual string Repno2 { get; set; }

        ///<summary>
        /// 员工已签单后，超定额宣示模板，为空时直接用Repno1的
        /// </summary>
        public virtual string Repno3 { get; set; }

        ///<summary>
        /// 员工已签单后，超定额厨打是否打印宣示(Y/N,默认为Y)，不支持打印时间参numcut ：Y:两客以上才打印。N:打印
        /// </summary>
        public virtual string BpPrint { get; set; }

        ///<summary>
        /// 员工未签单前，超定额，厨打时是否打印宣示(Y/N,默认为Y)
        /// </summary>
        public virtual string ApPrint { get; set; }
        /// <summary>
        /// These non-virtual properties are not mapped in this file; they carry dish and category
        /// values alongside the station setup.
        /// </summary>
        public string DishNo { get; set; }
        public string SeriesNo { get; set; }
        public string TypeNo { get; set; }
        public string KPrintSaleMode { get; set; }
        /// <summary>
        /// Held as a string like the Y/N flags above it rather than as a bool.
        /// </summary>
        public string IsReceiptPrintAreaProject { get; set; }
        public string FdOutprintFlag { get; set; }
        public string FdKitchenPrintFlag { get; set; }
    }
}
