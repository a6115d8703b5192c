/*
 * Loads, stores and prepares a custom print layout held as CustomPrintData. SelectById, Select and
 * Insert each pass the call to a newly created CustomPrintDao and return its SQLResult unchanged.
 * InitData is the setup path. It looks up the layout for the logged-in tenant, branch and print
 * type. If nothing is stored, it builds a default from the current ticket printer settings. It
 * then appends any default parameters the stored list lacks. The result is left in PrintData, so
 * callers should read PrintData only after InitData has run.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Setting;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PrintTakeout;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print;
using System.Collections.Generic;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.CustomPrint
{
    /// <summary>
    /// The only state is the one layout in PrintData; the data-access methods do not touch it.
    /// </summary>
    public class CustomPrintProxy
    {
        /// <summary>
        /// 自定义打印变量
        /// </summary>
        private CustomPrintData m_printData;

        /// <summary>
        /// 获取或设置：自定义打印变量
        /// </summary>
        public CustomPrintData PrintData
        {
            get { return m_printData; }
            set { m_printData = value; }
        }

        /// <summary>
        /// The constructor does no work; PrintData stays null until InitData or the setter assigns
        /// it.
        /// </summary>
        public CustomPrintProxy()
        { 
        }

        /// <summary>
        /// 根据PK获取实体
        /// </summary>
        public SQLResult<CustomPrintData> SelectById(CustomPrintQuery _customPrintQuery)
        {
            // A new DAO is created for every call; the proxy keeps no DAO instance between calls.
            CustomPrintDao customPrintDao = new CustomPrintDao();
            return customPrintDao.SelectById(_customPrintQuery);
        }

        /// <summary>
        /// 根据条件获取实体集合
        /// </summary>
        public SQLResult<List<CustomPrintData>> Select(CustomPrintQuery _customPrintQuery)
        {
            CustomPrintDao customPrintDao = new CustomPrintDao();
            return customPrintDao.Select(_customPrintQuery);
        }

        /// <summary>
        /// 插入
        /// </summary>
        public SQLResult<CustomPrintData> Insert(CustomPrintData _customPrintData)
        {
            CustomPrintDao customPrintDao = new CustomPrintDao();
            return customPrintDao.Insert(_customPrintData);
        }

        /// <summary>
        /// 初始化打印数据
        /// </summary>
        public void InitData(CustomPrintType _printType)
        {
            var customPrintDao = new CustomPrintDao();
            var query = new CustomPrintQuery();
            // Reading the operator's tenant and branch needs a completed login; the lookup is
            // scoped to that tenant, that branch and the requested print type.
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            query.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
            query.PrintType = _printType;
            var result = customPrintDao.SelectById(query);
            // Data is null when no layout is stored for this scope, which sends control to the
            // default layout below.
            this.PrintData = result.Data;
            if (this.PrintData is null)
            {
                this.PrintData = GetDefaultPrint(_printType);
            }

            // A stored layout may come back without a parameter list; an empty list lets the merge
            // below run without a null check.
            if (this.PrintData.ParamList == null)
            {
                this.PrintData.ParamList = new List<CustomPrintParamData>();
            }

            var defultParams = GetDefaultParams();
            var defultParamList = new List<CustomPrintParamData>();
            // A non-empty stored list means the layout was saved before. Missing separator (Line)
            // defaults are then not added, so separators absent from a saved layout stay absent.
            // Other defaults whose Name is missing are still added. Example: a stored list with
            // only Title and Line1 gains BranchName, FlowNo and the other non-separator entries,
            // but none of Line2 to Line7.
            if (this.PrintData.ParamList.Count > 0)
            {
                defultParamList = defultParams.Where(x => !this.PrintData.ParamList.Any(y =>
                x.Name == y.Name) && x.Type != CustomPrintParamType.Line).ToList();
            }
            else
            {
                // With an empty list the Any check never matches, so all 33 defaults are added,
                // separators included.
                defultParamList = defultParams.Where(x => !this.PrintData.ParamList.Any(y =>
                x.Name == y.Name)).ToList();
            }

            // Added entries go after the stored ones, in default order; stored entries keep their
            // order and settings.
            this.PrintData.ParamList.AddRange(defultParamList);
        }

        /// <summary>
        /// 获取默认打印
        /// </summary>
        private CustomPrintData GetDefaultPrint(CustomPrintType printType)
        {
            // A new layout copies the connection and device settings of the regular ticket printer
            // from PrintTicketProxy, so it targets the same printer until changed.
            var data = new CustomPrintData();
            data.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            data.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
            data.Type = printType;
            PrintTicketProxy printTicketProxy = new PrintTicketProxy(null);
            // Fixed display name given to every newly built default layout.
            data.Name = "外卖打印";
            data.PrinterOpened = printTicketProxy.PrinterOpened;
            data.PrinterType = (int)printTicketProxy.PrinterType;
            data.PrinterSize = printTicketProxy.PrinterSize;
            // Width is set to 0 rather than copied, while PrinterSize is taken from the ticket
            // printer.
            data.PrinterWidth = 0;
            data.WinPrintType = (int)printTicketProxy.WinPrintType;
            data.PrintName = printTicketProxy.PrintName;
            data.BaudRate = printTicketProxy.BaudRate;
            data.Parity = printTicketProxy.Parity;
            data.ByteSize = printTicketProxy.ByteSize;
            data.StopBits = printTicketProxy.StopBits;
            data.PrinterTcpIP = printTicketProxy.PrinterTcpIP;
            data.PrinterSerialPort = printTicketProxy.PrinterSerialPort;
            data.PrinterTcpPort = printTicketProxy.PrinterTcpPort;
            data.PrinterLptPort = printTicketProxy.PrinterLptPort;
            return data;
        }

        /// <summary>
        /// 获取默认参数
        /// </summary>
        private List<CustomPrintParamData> GetDefaultParams()
        {
            // A fresh list of new objects is built on each call, so InitData can append them to
            // PrintData without sharing instances with another layout.
            return new List<CustomPrintParamData>()
            {
                new CustomPrintParamData("Title","顾客联",true, CustomPrintFontSize.Size2,true),
                new CustomPrintParamData("BranchName","门店名称",true,CustomPrintFontSize.Size1,false),
                new CustomPrintParamData("FlowNo","流水号",true,CustomPrintFontSize.Size1,true),
                new CustomPrintParamData("PayTag","已在线支付",true,CustomPrintFontSize.Size0,false),
                new CustomPrintParamData("Line1", CustomPrintParamType.Line),
                new CustomPrintParamData("OrderTime","下单时间",true),
                new CustomPrintParamData("PrintTime","打印时间",true),
                new CustomPrintParamData("OrderNo","订单号",true),
                new CustomPrintParamData("DeliveryTime","送达时间",true),
                new CustomPrintParamData("Line2", CustomPrintParamType.Line),
                new CustomPrintParamData("Memo","备注",true,CustomPrintFontSize.Size1,true),
                new CustomPrintParamData("Line3", CustomPrintParamType.Line),
                new CustomPrintParamData("Address","地址",true),
                new CustomPrintParamData("CustomerName","姓名",true),
                new CustomPrintParamData("CustomerPhone","联系电话",true),
                new CustomPrintParamData("PrivacyPhone","隐私小号",true),
                new CustomPrintParamData("Line4", CustomPrintParamType.Line),
                new CustomPrintParamData("ItemFlow","品项明细",true),
                new CustomPrintParamData("ItemName","品项",true,"ItemFlow"),
                new CustomPrintParamData("ItemCount","数量合计",true,"ItemFlow"),
                new CustomPrintParamData("ItemAmount","品项总价",true,"ItemFlow"),
                new CustomPrintParamData("Line5", CustomPrintParamType.Line),
                new CustomPrintParamData("DeliveryFee","配送费",true),
                new CustomPrintParamData("PackageFee","餐盒费",true),
                new CustomPrintParamData("PackageCount","餐盒数量",true),
                new CustomPrintParamData("Line6", CustomPrintParamType.Line),
                new CustomPrintParamData("SaleAmount","订单总价",true),
                new CustomPrintParamData("Discount","优惠合计",true),
                new CustomPrintParamData("Line7", CustomPrintParamType.Line),
                new CustomPrintParamData("PayAmount","实付金额",true),
                new CustomPrintParamData("DishOutCode","出餐码",false){ Type = CustomPrintParamType.Barcode,
                DisplayText= "Resources/Images/pv_barcode.png", ImageWidth=100, ImageHeight=30},
                new CustomPrintParamData("Receipt","发票",false){Type=CustomPrintParamType.Barcode,
                DisplayText= "Resources/Images/pv_qrcode.png", ImageWidth=50, ImageHeight=50},
                new CustomPrintParamData("CustomImage","自定义图片",false){Type=CustomPrintParamType.Image,
                DisplayText= "", ImageWidth=50, ImageHeight=50},
            }.Select((item, index) =>
            {
                // Entries take their position in this list as SortNo, for example Title gets 0 and
                // Line1 gets 4. An entry with a non-blank ParentName gets -1 but still uses up its
                // index, so the next entry's number skips that value.
                item.SortNo = !string.IsNullOrWhiteSpace(item.ParentName) ? -1 : index;
                return item;
            }).ToList();
        }
    }
}
