/*
 * Stores SysPosPrinterSetting models as SysPosPrinter rows in the local client database and keeps
 * one printer's settings mirrored in a per-machine setting held by ClientConfig. GetPrintList maps
 * all rows, then overlays the locally saved SysPosPrinterSetting onto the row with the same
 * DevName. Update writes the row and, when the local DeviceSetting names this printer in
 * PrintName, also saves the model as that local setting. Delete clears the local setting after
 * removing the row it names, while Insert only writes the database.
 */
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Services;
using EVMETOR.Middleware.Entities.Sys;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Sys;
using System.Data.Common;
using EVMETOR.Hardware;
using System.Drawing.Printing;
using EVMETOR.Client.Common.SetModels;

namespace EVMETOR.Client.Common.Business.Sys
{
    public class SysPosPrinterService : ISysPosPrinterService
    {


        private IRepository<SysPosPrinter> _posPrinterRepository = null;

        public SysPosPrinterService()
        {
            // The file path and password are read from ClientConfig.Current here, so the
            // configuration must be loaded before the service is constructed.
            _posPrinterRepository = new LocalRepository<SysPosPrinter>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
        }



        /// <summary>
        ///获取打印机配置列表
        /// </summary>
        public IList<SysPosPrinterSettingModel> GetPrintList()
        {
            var storedPrinters = _posPrinterRepository.DatabaseHelper.GetAll<SysPosPrinter>();
            var list = AutoMapper.Mapper.Map<IList<SysPosPrinterSettingModel>>(storedPrinters);

            //如果本地设置了打印机，用本地的设置覆盖列表中同名的打印机
            var printer = (ClientConfig.Current.GetLocalSetting(new SysPosPrinterSetting().LocalSettingName) as SysPosPrinterSetting);
            // The list is left exactly as stored in any of these cases: no local setting, a
            // setting of another type (the as cast then gives null), a blank name, or the name
            // "NONE".
            if (printer!=null && !string.IsNullOrWhiteSpace(printer.DevName) && printer.DevName !="NONE")
            {
                // Only the first row with that name is overlaid. When no stored row matches, the
                // local printer is not added and the list is returned unchanged.
                var devPrinter = list.FirstOrDefault(p => p.DevName == printer.DevName);
                if (devPrinter != null)
                {
                    // Only the fields assigned here come from the local setting; any other field
                    // of the row keeps its stored value.
                    devPrinter.DevName = printer.DevName;
                    devPrinter.DevStd = printer.DevStd;
                    devPrinter.PortType = printer.PortType;
                    devPrinter.Baudrate = printer.Baudrate;
                    devPrinter.Parity = printer.Parity;
                    devPrinter.Databit = printer.Databit;
                    devPrinter.Stopbit = printer.Stopbit;
                    devPrinter.FlagDtr = printer.FlagDtr;
                    devPrinter.FlagRts = printer.FlagRts;
                    devPrinter.PrinterHz = printer.PrinterHz;
                    devPrinter.PrinterType = printer.PrinterType;
                    devPrinter.PrinterDelay = printer.PrinterDelay;
                    devPrinter.PrinterInit = printer.PrinterInit;
                    devPrinter.PrinterBig = printer.PrinterBig;
                    devPrinter.PrinterCut = printer.PrinterCut;

                }
            }
            // The overlay changes only the returned models; the database rows are not rewritten.
            return list;
        }
        /// <summary>
        /// 更新
        /// </summary>
        public bool Update(SysPosPrinterSettingModel model)
        {
            var entity = AutoMapper.Mapper.Map<SysPosPrinter>(model);
            bool result = _posPrinterRepository.Update(entity);
            //如果设置了本地的POSMODEL,并且有设置打印机，将本地的打印机储存起来
            var printer = (ClientConfig.Current.GetLocalSetting(new DeviceSetting().LocalSettingName) as DeviceSetting);
            if (printer != null&&printer.PrintName==model.DevName)
            {
                // The setting is built fresh from the model, so no value from an earlier local
                // setting is carried into it.
                SysPosPrinterSetting Posprinter = new SysPosPrinterSetting();
                Posprinter.DevName = model.DevName;
                Posprinter.DevStd = model.DevStd;
                Posprinter.PortType = model.PortType;
                Posprinter.Baudrate = model.Baudrate;
                Posprinter.Parity = model.Parity;
                Posprinter.Databit = model.Databit;
                Posprinter.Stopbit = model.Stopbit;
                Posprinter.FlagDtr = model.FlagDtr;
                Posprinter.FlagRts = model.FlagRts;
                Posprinter.PrinterHz = model.PrinterHz;
                Posprinter.PrinterType = model.PrinterType;
                Posprinter.PrinterDelay = model.PrinterDelay;
                Posprinter.PrinterInit = model.PrinterInit;
                Posprinter.PrinterBig = model.PrinterBig;
                Posprinter.PrinterCut = model.PrinterCut;
                ClientConfig.Current.SaveLocalSetting(Posprinter);
            }

            return result;
        }

        /// <summary>
        /// 新增
        /// </summary>
        public bool Insert(SysPosPrinterSettingModel model)
        {
            // Inserting never touches the local setting, even when the new printer's name matches
            // it.
            var entity = AutoMapper.Mapper.Map<SysPosPrinter>(model);
            return _posPrinterRepository.Insert(entity);
        }

        /// <summary>
        /// 删除
        /// </summary>
        public bool Delete(SysPosPrinterSettingModel model)
        {
            var entity = AutoMapper.Mapper.Map<SysPosPrinter>(model);
            var result = _posPrinterRepository.Delete(entity);
            // The local setting is cleared only when the database delete reports success.
            if (result)
            {
                //如果删除的是本地设置的打印机，移除本地的打印机设置
                var printer = (ClientConfig.Current.GetLocalSetting(new SysPosPrinterSetting().LocalSettingName) as SysPosPrinterSetting);
                // Matching is by DevName alone, and a blank saved name never matches, so in that
                // case nothing is removed.
                if (printer != null && !string.IsNullOrWhiteSpace(printer.DevName) && model.DevName==printer.DevName)
                {
                    // The key comes from a new instance's LocalSettingName, which is the same key
                    // GetPrintList and Delete use to read the setting.
                    ClientConfig.Current.RemoveSetting(new SysPosPrinterSetting().LocalSettingName);
                }
            }
            return result;
        }
    }
}
