/*
 * Holds one shared display configuration and loads or saves it. The configuration can come from
 * local or server database parameters, an XML settings file and an INI file, and
 * StartParam.ProductVer decides which mix is used. GetSetting and SaveSetting each pick one loader
 * or saver per group of product versions. Loaders start from a fresh SettingParam, fill only the
 * fields their sources yield, and log exceptions instead of throwing. LoadSetting caches the
 * result in a lock-guarded field exposed through Setting, filling it only while it is still null.
 * Savers return an additive failure code, 0 when each database and XML write they attempt reports
 * success.
 */
using System;
using System.Collections.Generic;

namespace ViceDisplay
{
    /// <summary>
    /// SettingManager，处理配置文件
    /// </summary>
    public class SettingManager
    {
        static SettingManager()
        {
        }

        /// <summary>
        /// Single instance handed out by GetSettingManager. It is private and is set only there, on
        /// the first request, and is never reset afterwards.
        /// </summary>
        private static SettingManager _settingManager;
        /// <summary>
        /// Cached configuration. It is null until LoadSetting gets a non-null result or a caller
        /// assigns Setting, and it is read and written only while _settingParamLock is held.
        /// </summary>
        private SettingParam _settingParam;
        //
        //_settingParamLock:锁
        //
        private object _settingParamLock = new object();

        /// <summary>
        /// Private, so the only instance is the one GetSettingManager creates.
        /// </summary>
        private SettingManager()
        {
            
        }

        //
        //GetSettingManager:获取SettingManager实例
        //
        public static SettingManager GetSettingManager()
        {
            // Created lazily on the first call; every later call returns that same object.
            if (_settingManager == null)
            {
                _settingManager = new SettingManager();
            }
            return _settingManager;
        }

        //
        //Setting:获取和设置配置参数,线程安全
        //
        public SettingParam Setting
        {
            get
            {
                // The lock guards only the read of the reference. The object returned is the
                // shared SettingParam itself, so changes to its fields are seen by every holder
                // and are not covered by this lock.
                SettingParam tmpSetting = null;
                lock (_settingParamLock)
                {
                    tmpSetting = _settingParam;
                }
                return tmpSetting;
            }

            set
            {
                // Assigning null clears the cache, which makes the next LoadSetting call read all
                // sources again.
                lock (_settingParamLock)
                {
                    _settingParam = value;
                }
            }
        }

        //
        //LoadSetting:加载配置方法
        //
        public void LoadSetting()
        {
                // Loads only when nothing is cached, so repeated calls do no I/O and never
                // overwrite a Setting a caller has assigned. To force a reload, set Setting to
                // null first.
                if (Setting == null)
                {
                    // GetSetting runs outside the lock, so the lock is held only for the reference
                    // assignment below and not during database or file reads.
                    SettingParam tmpSetting = GetSetting();
                    // A null result, which comes from a product version with no loader, leaves the
                    // cache null, and the next call tries again.
                    if (tmpSetting != null)
                    {
                        lock (_settingParamLock)
                        {
                            _settingParam = tmpSetting;
                        }
                    }
                }
        }

        //
        //LoadVitalSettingFromXML:从XML加载关键配置项
        //
        public SettingParam LoadVitalSettingFromXML()
        {
            // Starts from defaults. Only IsShowItemList can change, so every other field of the
            // returned object keeps the value a new SettingParam has.
            SettingParam sParam = new SettingParam();


            try
            {
                // Asks the XML reader for just this one item, so no other XML content is parsed
                // into the result.
                List<string> itemList = new List<string> { "show_item_list" };
                Dictionary<string, List<string>> dict = null;
                // Only a result of 0 is used. Any other result returns the defaults without
                // touching dict, which may still be null then.
                int result = XmlFile.Read(itemList, out dict);

                if (result == 0)
                {
                    List<string> itemValueList = null;
                    //show_item_list
                    if (dict.TryGetValue("show_item_list", out itemValueList) && itemValueList != null && itemValueList.Count > 0)
                    {
                        // When the item appears several times, the last value wins, and only the
                        // exact string "1" gives true. For example, ["1","0"] gives false, and
                        // "true" or " 1" also give false.
                        sParam.IsShowItemList = itemValueList[itemValueList.Count - 1] == "1";
                    }
                }

            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so a failure inside the try still ends with
                // the object being returned, possibly unchanged.
                LogWriter.WriteErrLog(ex);
            }

            return sParam;
        }

        //
        //GetSetting:根据产品类型加载配置
        //
        public SettingParam GetSetting()
        {
            // Stays null when ProductVer matches none of the branches below. LoadSetting relies on
            // that null to leave the cache empty and retry later.
            SettingParam sParam = null;


            // These five versions share the ZM9 loader: DbHelper parameters, then XML with an INI
            // fallback. The same five appear in SaveSetting, so a version must be added to both
            // lists to load from and save to the same stores.
            if (StartParam.ProductVer == ProductVerType.INDEPENDENT || StartParam.ProductVer == ProductVerType.BALV3
                || StartParam.ProductVer == ProductVerType.FSV9 || StartParam.ProductVer == ProductVerType.YYTV3 || StartParam.ProductVer == ProductVerType.BAKEV9)
            {//独立版、POSV9
                sParam = LoadZM9Setting();
            }
            else if (StartParam.ProductVer == ProductVerType.TDLS || StartParam.ProductVer == ProductVerType.TDCY)
            {
                // TD versions use TDDbHelper's local database and the XML file only. They have no
                // server database step and no INI fallback.
                sParam = LoadTDSetting();
            }
            else if (StartParam.ProductVer == ProductVerType.HBPOSEV9)
            {
                // LoadHBPOSEV9Setting always returns a new object, never null, so the assignment
                // on the next line cannot hit a null reference.
                sParam = LoadHBPOSEV9Setting();
                // Forced after loading, so for this version the vice display is on whatever
                // double_module the XML holds, and even when the XML could not be read.
                sParam.IsUseVice = true;
            }
            else if (StartParam.ProductVer == ProductVerType.EBEAUTY5)
            {
                // EBEAUTY5 reads XML items and falls back to the pos section of the INI file when
                // the XML reader returns 1.
                sParam = LoadEBEAUTY5Setting();
            }
            else if (StartParam.ProductVer == ProductVerType.ISSYYTPROV3)
            {
                // ISSYYTPROV3 reads only the XML file. Unlike HBPOSEV9, its IsUseVice is not
                // forced afterwards.
                sParam = LoadISSYYTPROV3Setting();
            }

            // For an unlisted product version this is the null set above.
            return sParam;
        }

        //
        //LoadZM9Setting:加载ZM9配置
        //
        private SettingParam LoadZM9Setting()
        {
            // Fields that no source supplies keep the defaults of a new SettingParam. The returned
            // object is never null, even when every source fails or throws.
            SettingParam sParam = new SettingParam();
            try
            {
                //数据库
                IDbHelper dbHelper = new DbHelper();
                // Database key names differ from the XML ones: device_double_FullScreen here,
                // double_fullscreen in the XML-only loaders. SaveZM9Setting writes these same
                // three keys, so a rename must be made in both places.
                List<string> dbParamNameList = new List<string> { "device_double_module", "device_display_item_pic", "device_double_FullScreen" };
                Dictionary<string, string> dbParamResult = dbHelper.LoadParamFromLocalDb(dbParamNameList);
                // The server database is asked only when the local one returns no entries at all.
                // A local result holding just one of the three keys leaves the other two flags at
                // their defaults; they are not filled from the server.
                if (dbParamResult.Count > 0)
                {
                    string tmpParamValue;
                    //device_double_module
                    if (dbParamResult.TryGetValue("device_double_module", out tmpParamValue))
                    {
                        // Only the exact string "1" turns a flag on. Values such as "0", "true" or
                        // " 1" all give false.
                        sParam.IsUseVice = tmpParamValue == "1";
                    }

                    //device_display_item_pic
                    if (dbParamResult.TryGetValue("device_display_item_pic", out tmpParamValue))
                    {
                        sParam.IsUseItemPic = tmpParamValue == "1";
                    }

                    //device_double_FullScreen
                    if (dbParamResult.TryGetValue("device_double_FullScreen", out tmpParamValue))
                    {
                        sParam.IsFullScreenPlay = tmpParamValue == "1";
                    }
                }
                else
                {
                    // Same three keys and the same parsing as the local branch. An empty server
                    // result leaves all three flags at their defaults.
                    dbParamResult = dbHelper.LoadParamFromServerDb(dbParamNameList);
                    if (dbParamResult.Count > 0)
                    {
                        string tmpParamValue;
                        //device_double_module
                        if (dbParamResult.TryGetValue("device_double_module", out tmpParamValue))
                        {
                            sParam.IsUseVice = tmpParamValue == "1";
                        }

                        //device_display_item_pic
                        if (dbParamResult.TryGetValue("device_display_item_pic", out tmpParamValue))
                        {
                            sParam.IsUseItemPic = tmpParamValue == "1";
                        }

                        //device_double_FullScreen
                        if (dbParamResult.TryGetValue("device_double_FullScreen", out tmpParamValue))
                        {
                            sParam.IsFullScreenPlay = tmpParamValue == "1";
                        }
                    }
                }

                //本地配置文件
                //XML
                List<string> xmlParamNameList = new List<string> { "play", "advert", "bkgpic", "qr_code", "logo", "welcome", "show_item_list"};
                Dictionary<string, List<string>> xmlResult = null;
                // XML is read whichever database answered. Result 0 uses the XML items, result 1
                // switches to the INI file, and any other result leaves the list, picture and text
                // fields unset.
                int xmlRetType = XmlFile.Read(xmlParamNameList, out xmlResult);
                if (xmlRetType == 0)
                {
                    List<string> xmlParamValueList;
                    //play
                    if (xmlResult.TryGetValue("play", out xmlParamValueList))
                    {
                        // Play entries go through CheckPlayFileFormat, which keeps only those
                        // SISString.CheckVideoOrPic accepts. Advert entries below are taken
                        // unfiltered.
                        sParam.PlayFileList = CheckPlayFileFormat(xmlParamValueList);
                    }

                    //advert
                    if (xmlResult.TryGetValue("advert", out xmlParamValueList))
                    {
                        // The list from the XML reader is stored as it is, with no filtering or
                        // trimming, including a null value if the reader supplied one.
                        sParam.AdvertList = xmlParamValueList;
                    }

                    //bkgpic
                    if (xmlResult.TryGetValue("bkgpic", out xmlParamValueList) && xmlParamValueList != null && xmlParamValueList.Count > 0)
                    {
                        // Single-valued items take the last entry of their list. A picture path is
                        // kept only when SISString.CheckPic accepts that entry. For example, if
                        // ["a.png","b.txt"] is read and b.txt is rejected, BkgPicPath stays at its
                        // default; there is no fallback to a.png.
                        if (SISString.CheckPic(xmlParamValueList[xmlParamValueList.Count - 1]))
                        {
                            sParam.BkgPicPath = xmlParamValueList[xmlParamValueList.Count - 1];
                        }
                    }

                    //qr_code
                    if (xmlResult.TryGetValue("qr_code", out xmlParamValueList) && xmlParamValueList != null && xmlParamValueList.Count > 0)
                    {
                        // Same last-entry and CheckPic rule as the background picture, applied to
                        // the QR code path.
                        if (SISString.CheckPic(xmlParamValueList[xmlParamValueList.Count - 1]))
                        {
                            sParam.QRCodePath = xmlParamValueList[xmlParamValueList.Count - 1];
                        }
                    }

                    //logo
                    if (xmlResult.TryGetValue("logo", out xmlParamValueList) && xmlParamValueList != null && xmlParamValueList.Count > 0)
                    {
                        // Same last-entry and CheckPic rule, applied to the logo path.
                        if (SISString.CheckPic(xmlParamValueList[xmlParamValueList.Count - 1]))
                        {
                            sParam.LogoPath = xmlParamValueList[xmlParamValueList.Count - 1];
                        }
                    }

                    //welcome
                    if (xmlResult.TryGetValue("welcome", out xmlParamValueList) && xmlParamValueList != null && xmlParamValueList.Count > 0)
                    {
                        // The welcome text has no check, so any last entry, even an empty string,
                        // becomes WelcomeMsg.
                        sParam.WelcomeMsg = xmlParamValueList[xmlParamValueList.Count - 1];
                    }

                    //show_item_list
                    if (xmlResult.TryGetValue("show_item_list", out xmlParamValueList) && xmlParamValueList != null && xmlParamValueList.Count > 0)
                    {
                        // Same last-entry, exact "1" rule as every flag read from XML.
                        sParam.IsShowItemList = xmlParamValueList[xmlParamValueList.Count - 1] == "1";
                    }

                }
                else if (xmlRetType == 1)
                {
                    // The INI fallback reads player_list from the device section as an
                    // '&'-separated list. For example, " a.mp4 & &b.jpg" splits into " a.mp4 ", "
                    // " and "b.jpg"; the blank part is dropped and the kept parts are trimmed.
                    string configResult = IniFile.GetLocalSysParam("device", "player_list", "", StartParam.IniFilePath);
                    configResult = configResult.Trim();
                    if (!string.IsNullOrEmpty(configResult))
                    {
                        string[] paramValueStrs = configResult.Split(new char[] { '&' });
                        List<string> paramValueList = new List<string>();
                        foreach (string filePath in paramValueStrs)
                        {
                            // CheckVideoOrPic sees the untrimmed part while the trimmed text is
                            // stored, so surrounding spaces can affect the check but never reach
                            // the list.
                            if (filePath != null && !string.IsNullOrEmpty(filePath.Trim()) && SISString.CheckVideoOrPic(filePath))
                            {
                                paramValueList.Add(filePath.Trim());
                            }
                        }
                        // PlayFileList is replaced only when the INI value is non-blank. If every
                        // part is rejected, it becomes an empty list instead of keeping its
                        // default.
                        sParam.PlayFileList = paramValueList;
                    }

                    // adp_list is split the same way, but entries are only trimmed, with no
                    // file-type check.
                    configResult = IniFile.GetLocalSysParam("device", "adp_list", "", StartParam.IniFilePath);
                    configResult = configResult.Trim();
                    if (!string.IsNullOrEmpty(configResult))
                    {
                        string[] paramValueStrs = configResult.Split(new char[] { '&' });
                        List<string> paramValueList = new List<string>();
                        foreach (string filePath in paramValueStrs)
                        {
                            if (filePath != null && !string.IsNullOrEmpty(filePath.Trim()))
                            {
                                paramValueList.Add(filePath.Trim());
                            }
                        }
                        sParam.AdvertList = paramValueList;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception stops loading at that point and is logged; whatever was filled
                // before it is returned.
                LogWriter.WriteErrLog(e);
            }

            return sParam;
        }

        //
        //LoadTDSetting:加载TD配置
        //
        private SettingParam LoadTDSetting()
        {
            SettingParam sParam = new SettingParam();
            try
            {
                // TD versions use TDDbHelper instead of DbHelper, with the same three database
                // keys.
                IDbHelper dbHelper = new TDDbHelper();
                List<string> dbParamNameList = new List<string> { "device_double_module", "device_display_item_pic", "device_double_FullScreen" };
                Dictionary<string, string> dbParamResult = dbHelper.LoadParamFromLocalDb(dbParamNameList);
                // Only the local TD database is consulted. An empty result leaves the three flags
                // at their defaults, with no server fallback.
                if (dbParamResult.Count > 0)
                {
                    string tmpParamValue;
                    //device_double_module
                    if (dbParamResult.TryGetValue("device_double_module", out tmpParamValue))
                    {
                        sParam.IsUseVice = tmpParamValue == "1";
                    }

                    //device_display_item_pic
                    if (dbParamResult.TryGetValue("device_display_item_pic", out tmpParamValue))
                    {
                        sParam.IsUseItemPic = tmpParamValue == "1";
                    }

                    //device_double_FullScreen
                    if (dbParamResult.TryGetValue("device_double_FullScreen", out tmpParamValue))
                    {
                        sParam.IsFullScreenPlay = tmpParamValue == "1";
                    }
                }

                //本地配置文件
                //XML
                List<string> xmlParamNameList = new List<string> { "play", "advert", "bkgpic", "qr_code", "logo", "welcome", "show_item_list" };
                Dictionary<string, List<string>> xmlResult = null;
                // Unlike the ZM9 loader, any nonzero XML result, including 1, leaves all
                // file-based fields at their defaults, because there is no INI branch.
                int xmlRetType = XmlFile.Read(xmlParamNameList, out xmlResult);
                if (xmlRetType == 0)
                {
                    List<string> xmlParamValueList;
                    //play
                    if (xmlResult.TryGetValue("play", out xmlParamValueList))
                    {
                        // Same filtering as the ZM9 loader: play entries must pass
                        // CheckVideoOrPic, while advert entries below are kept as read.
                        sParam.PlayFileList = CheckPlayFileFormat(xmlParamValueList);
                    }

                    //advert
                    if (xmlResult.TryGetValue("advert", out xmlParamValueList))
                    {
                        sParam.AdvertList = xmlParamValueList;
                    }

                    //bkgpic
                    if (xmlResult.TryGetValue("bkgpic", out xmlParamValueList) && xmlParamValueList != null && xmlParamValueList.Count > 0)
                    {
                        if (SISString.CheckPic(xmlParamValueList[xmlParamValueList.Count - 1]))
                        {
                            sParam.BkgPicPath = xmlParamValueList[xmlParamValueList.Count - 1];
                        }
                    }

                    //qr_code
                    if (xmlResult.TryGetValue("qr_code", out xmlParamValueList) && xmlParamValueList != null && xmlParamValueList.Count > 0)
                    {
                        if (SISString.CheckPic(xmlParamValueList[xmlParamValueList.Count - 1]))
                        {
                            sParam.QRCodePath = xmlParamValueList[xmlParamValueList.Count - 1];
                        }
                    }

                    //logo
                    if (xmlResult.TryGetValue("logo", out xmlParamValueList) && xmlParamValueList != null && xmlParamValueList.Count > 0)
                    {
                        if (SISString.CheckPic(xmlParamValueList[xmlParamValueList.Count - 1]))
                        {
                            sParam.LogoPath = xmlParamValueList[xmlParamValueList.Count - 1];
                        }
                    }

                    //welcome
                    if (xmlResult.TryGetValue("welcome", out xmlParamValueList) && xmlParamValueList != null && xmlParamValueList.Count > 0)
                    {
                        sParam.WelcomeMsg = xmlParamValueList[xmlParamValueList.Count - 1];
                    }

                    //show_item_list
                    if (xmlResult.TryGetValue("show_item_list", out xmlParamValueList) && xmlParamValueList != null && xmlParamValueList.Count > 0)
                    {
                        sParam.IsShowItemList = xmlParamValueList[xmlParamValueList.Count - 1] == "1";
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions from the database or XML step are logged. Flags already read survive
                // in the returned object.
                LogWriter.WriteErrLog(e);
            }

            return sParam;
        }

        //
        //LoadHBPOSEV9Setting:加载HBPOSEV9配置
        //
        private SettingParam LoadHBPOSEV9Setting()
        {
            // Every setting comes from XML, including the three flags that the ZM9 and TD loaders
            // take from a database. Here they are the XML items double_module, double_fullscreen
            // and display_item_pic.
            SettingParam sParam = new SettingParam();
            try
            {
                //配置文件
                //XML
                List<string> xmlParamNameList = new List<string> { 
                    "double_module", "double_fullscreen", 
                    "display_item_pic", 
                    "play", "advert", "bkgpic", "qr_code", "logo", "welcome", "show_item_list"
                };
                Dictionary<string, List<string>> xmlResult = null;
                // Only result 0 is used. There is no INI fallback, so any other result returns
                // defaults, and GetSetting then still forces IsUseVice on.
                int xmlRetType = XmlFile.Read(xmlParamNameList, out xmlResult);
                if (xmlRetType == 0)
                {
                    List<string> tmpParamValue;

                    //play
                    if (xmlResult.TryGetValue("play", out tmpParamValue))
                    {
                        // Play entries are filtered by CheckPlayFileFormat; adverts below are kept
                        // unfiltered, as in the other loaders.
                        sParam.PlayFileList = CheckPlayFileFormat(tmpParamValue);
                    }

                    //advert
                    if (xmlResult.TryGetValue("advert", out tmpParamValue))
                    {
                        sParam.AdvertList = tmpParamValue;
                    }

                    //bkgpic
                    if (xmlResult.TryGetValue("bkgpic", out tmpParamValue) && tmpParamValue != null && tmpParamValue.Count > 0)
                    {
                        if (SISString.CheckPic(tmpParamValue[tmpParamValue.Count - 1]))
                        {
                            sParam.BkgPicPath = tmpParamValue[tmpParamValue.Count - 1];
                        }
                    }

                    //qr_code
                    if (xmlResult.TryGetValue("qr_code", out tmpParamValue) && tmpParamValue != null && tmpParamValue.Count > 0)
                    {
                        if (SISString.CheckPic(tmpParamValue[tmpParamValue.Count - 1]))
                        {
                            sParam.QRCodePath = tmpParamValue[tmpParamValue.Count - 1];
                        }
                    }

                    //logo
                    if (xmlResult.TryGetValue("logo", out tmpParamValue) && tmpParamValue != null && tmpParamValue.Count > 0)
                    {
                        if (SISString.CheckPic(tmpParamValue[tmpParamValue.Count - 1]))
                        {
                            sParam.LogoPath = tmpParamValue[tmpParamValue.Count - 1];
                        }
                    }

                    //welcome
                    if (xmlResult.TryGetValue("welcome", out tmpParamValue) && tmpParamValue != null && tmpParamValue.Count > 0)
                    {
                        sParam.WelcomeMsg = tmpParamValue[tmpParamValue.Count - 1];
                    }

                    //double_module
                    if (xmlResult.TryGetValue("double_module", out tmpParamValue) && tmpParamValue != null && tmpParamValue.Count > 0)
                    {
                        // Flag items follow the same last-entry, exact "1" rule as show_item_list.
                        sParam.IsUseVice = tmpParamValue[tmpParamValue.Count - 1] == "1";
                    }

                    //double_fullscreen
                    if (xmlResult.TryGetValue("double_fullscreen", out tmpParamValue) && tmpParamValue != null && tmpParamValue.Count > 0)
                    {
                        sParam.IsFullScreenPlay = tmpParamValue[tmpParamValue.Count - 1] == "1";
                    }

                    //display_item_pic
                    if (xmlResult.TryGetValue("display_item_pic", out tmpParamValue) && tmpParamValue != null && tmpParamValue.Count > 0)
                    {
                        sParam.IsUseItemPic = tmpParamValue[tmpParamValue.Count - 1] == "1";
                    }

                    //show_item_list
                    if (xmlResult.TryGetValue("show_item_list", out tmpParamValue) && tmpParamValue != null && tmpParamValue.Count > 0)
                    {
                        sParam.IsShowItemList = tmpParamValue[tmpParamValue.Count - 1] == "1";
                    }
                }

            }
            catch (Exception e)
            {
                LogWriter.WriteErrLog(e);
            }

            return sParam;
        }

        //
        //LoadEBEAUTY5Setting:加载EBEAUTY5配置
        //
        private SettingParam LoadEBEAUTY5Setting()
        {
            // Same XML items and parsing as the HBPOSEV9 loader, plus an INI fallback in the pos
            // section when the XML reader returns 1.
            SettingParam sParam = new SettingParam();
            try
            {
                //配置文件
                //XML
                List<string> xmlParamNameList = new List<string> { 
                    "double_module", "double_fullscreen", 
                    "display_item_pic", 
                    "play", "advert", "bkgpic", "qr_code", "logo", "welcome", "show_item_list"
                };
                Dictionary<string, List<string>> xmlResult = null;
                int xmlRetType = XmlFile.Read(xmlParamNameList, out xmlResult);
                if (xmlRetType == 0)
                {
                    // The XML branch below is identical, item for item, to the HBPOSEV9 loader.
                    List<string> tmpParamValue;

                    //play
                    if (xmlResult.TryGetValue("play", out tmpParamValue))
                    {
                        sParam.PlayFileList = CheckPlayFileFormat(tmpParamValue);
                    }

                    //advert
                    if (xmlResult.TryGetValue("advert", out tmpParamValue))
                    {
                        sParam.AdvertList = tmpParamValue;
                    }

                    //bkgpic
                    if (xmlResult.TryGetValue("bkgpic", out tmpParamValue) && tmpParamValue != null && tmpParamValue.Count > 0)
                    {
                        if (SISString.CheckPic(tmpParamValue[tmpParamValue.Count - 1]))
                        {
                            sParam.BkgPicPath = tmpParamValue[tmpParamValue.Count - 1];
                        }
                    }

                    //qr_code
                    if (xmlResult.TryGetValue("qr_code", out tmpParamValue) && tmpParamValue != null && tmpParamValue.Count > 0)
                    {
                        if (SISString.CheckPic(tmpParamValue[tmpParamValue.Count - 1]))
                        {
                            sParam.QRCodePath = tmpParamValue[tmpParamValue.Count - 1];
                        }
                    }

                    //logo
                    if (xmlResult.TryGetValue("logo", out tmpParamValue) && tmpParamValue != null && tmpParamValue.Count > 0)
                    {
                        if (SISString.CheckPic(tmpParamValue[tmpParamValue.Count - 1]))
                        {
                            sParam.LogoPath = tmpParamValue[tmpParamValue.Count - 1];
                        }
                    }

                    //welcome
                    if (xmlResult.TryGetValue("welcome", out tmpParamValue) && tmpParamValue != null && tmpParamValue.Count > 0)
                    {
                        sParam.WelcomeMsg = tmpParamValue[tmpParamValue.Count - 1];
                    }

                    //double_module
                    if (xmlResult.TryGetValue("double_module", out tmpParamValue) && tmpParamValue != null && tmpParamValue.Count > 0)
                    {
                        sParam.IsUseVice = tmpParamValue[tmpParamValue.Count - 1] == "1";
                    }

                    //double_fullscreen
                    if (xmlResult.TryGetValue("double_fullscreen", out tmpParamValue) && tmpParamValue != null && tmpParamValue.Count > 0)
                    {
                        sParam.IsFullScreenPlay = tmpParamValue[tmpParamValue.Count - 1] == "1";
                    }

                    //display_item_pic
                    if (xmlResult.TryGetValue("display_item_pic", out tmpParamValue) && tmpParamValue != null && tmpParamValue.Count > 0)
                    {
                        sParam.IsUseItemPic = tmpParamValue[tmpParamValue.Count - 1] == "1";
                    }

                    //show_item_list
                    if (xmlResult.TryGetValue("show_item_list", out tmpParamValue) && tmpParamValue != null && tmpParamValue.Count > 0)
                    {
                        sParam.IsShowItemList = tmpParamValue[tmpParamValue.Count - 1] == "1";
                    }
                }
                else if (xmlRetType == 1)
                {
                    //本地配置文件
                    sParam.IsUseVice = IniFile.GetLocalSysParam("pos", "double_module", "", StartParam.IniFilePath).Trim() == "1";

                    // The INI fallback takes IsUseVice from pos/double_module, trimmed and
                    // compared with "1"; the two lists come from player_list and adp_list in the
                    // same section.
                    string configResult = IniFile.GetLocalSysParam("pos", "player_list", "", StartParam.IniFilePath);
                    configResult = configResult.Trim();
                    // A "[bd]" or "[hd]" directly before an '&' is removed before splitting, so
                    // "a.mp4[bd]&b.jpg" becomes "a.mp4&b.jpg". A marker at the very end, with no
                    // '&' after it, stays inside the last entry.
                    configResult = configResult.Replace("[bd]&", "&");
                    configResult = configResult.Replace("[hd]&", "&");
                    if (!string.IsNullOrEmpty(configResult))
                    {
                        string[] paramValueStrs = configResult.Split(new char[] { '&' });
                        List<string> paramValueList = new List<string>();
                        foreach (string filePath in paramValueStrs)
                        {
                            // Same blank-drop rule as the ZM9 INI branch: the check sees the
                            // untrimmed part and the stored entry is trimmed.
                            if (filePath != null && !string.IsNullOrEmpty(filePath.Trim()) && SISString.CheckVideoOrPic(filePath))
                            {
                                paramValueList.Add(filePath.Trim());
                            }
                        }
                        sParam.PlayFileList = paramValueList;
                    }

                    // adp_list gets the same marker removal but no file-type check on its entries.
                    configResult = IniFile.GetLocalSysParam("pos", "adp_list", "", StartParam.IniFilePath);
                    configResult = configResult.Trim();
                    configResult = configResult.Replace("[bd]&", "&");
                    configResult = configResult.Replace("[hd]&", "&");
                    if (!string.IsNullOrEmpty(configResult))
                    {
                        string[] paramValueStrs = configResult.Split(new char[] { '&' });
                        List<string> paramValueList = new List<string>();
                        foreach (string filePath in paramValueStrs)
                        {
                            if (filePath != null && !string.IsNullOrEmpty(filePath.Trim()))
                            {
                                paramValueList.Add(filePath.Trim());
                            }
                        }
                        sParam.AdvertList = paramValueList;
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged; fields filled before the failure are kept in the returned
                // object.
                LogWriter.WriteErrLog(e);
            }

            return sParam;
        }

        //
        //LoadISSYYTPROV3Setting:加载ISSYYTPROV3配置
        //
        private SettingParam LoadISSYYTPROV3Setting()
        {
            // Same XML items, parsing and result-0 requirement as the HBPOSEV9 loader, with no INI
            // fallback. GetSetting does not force IsUseVice for this version.
            SettingParam sParam = new SettingParam();
            try
            {
                //配置文件
                //XML
                List<string> xmlParamNameList = new List<string> { 
                    "double_module", "double_fullscreen", 
                    "display_item_pic", 
                    "play", "advert", "bkgpic", "qr_code", "logo", "welcome", "show_item_list"
                };
                Dictionary<string, List<string>> xmlResult = null;
                int xmlRetType = XmlFile.Read(xmlParamNameList, out xmlResult);
                if (xmlRetType == 0)
                {
                    List<string> tmpParamValue;

                    //play
                    if (xmlResult.TryGetValue("play", out tmpParamValue))
                    {
                        sParam.PlayFileList = CheckPlayFileFormat(tmpParamValue);
                    }

                    //advert
                    if (xmlResult.TryGetValue("advert", out tmpParamValue))
                    {
                        sParam.AdvertList = tmpParamValue;
                    }

                    //bkgpic
                    if (xmlResult.TryGetValue("bkgpic", out tmpParamValue) && tmpParamValue != null && tmpParamValue.Count > 0)
                    {
                        if (SISString.CheckPic(tmpParamValue[tmpParamValue.Count - 1]))
                        {
                            sParam.BkgPicPath = tmpParamValue[tmpParamValue.Count - 1];
                        }
                    }

                    //qr_code
                    if (xmlResult.TryGetValue("qr_code", out tmpParamValue) && tmpParamValue != null && tmpParamValue.Count > 0)
                    {
                        if (SISString.CheckPic(tmpParamValue[tmpParamValue.Count - 1]))
                        {
                            sParam.QRCodePath = tmpParamValue[tmpParamValue.Count - 1];
                        }
                    }

                    //logo
                    if (xmlResult.TryGetValue("logo", out tmpParamValue) && tmpParamValue != null && tmpParamValue.Count > 0)
                    {
                        if (SISString.CheckPic(tmpParamValue[tmpParamValue.Count - 1]))
                        {
                            sParam.LogoPath = tmpParamValue[tmpParamValue.Count - 1];
                        }
                    }

                    //welcome
                    if (xmlResult.TryGetValue("welcome", out tmpParamValue) && tmpParamValue != null && tmpParamValue.Count > 0)
                    {
                        sParam.WelcomeMsg = tmpParamValue[tmpParamValue.Count - 1];
                    }

                    //double_module
                    if (xmlResult.TryGetValue("double_module", out tmpParamValue) && tmpParamValue != null && tmpParamValue.Count > 0)
                    {
                        sParam.IsUseVice = tmpParamValue[tmpParamValue.Count - 1] == "1";
                    }

                    //double_fullscreen
                    if (xmlResult.TryGetValue("double_fullscreen", out tmpParamValue) && tmpParamValue != null && tmpParamValue.Count > 0)
                    {
                        sParam.IsFullScreenPlay = tmpParamValue[tmpParamValue.Count - 1] == "1";
                    }

                    //display_item_pic
                    if (xmlResult.TryGetValue("display_item_pic", out tmpParamValue) && tmpParamValue != null && tmpParamValue.Count > 0)
                    {
                        sParam.IsUseItemPic = tmpParamValue[tmpParamValue.Count - 1] == "1";
                    }

                    //show_item_list
                    if (xmlResult.TryGetValue("show_item_list", out tmpParamValue) && tmpParamValue != null && tmpParamValue.Count > 0)
                    {
                        sParam.IsShowItemList = tmpParamValue[tmpParamValue.Count - 1] == "1";
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and the partly filled object is returned.
                LogWriter.WriteErrLog(e);
            }

            return sParam;
        }

        //
        //CheckPlayFileFormat:检查播放文件格式是否满足要求
        //
        private List<string> CheckPlayFileFormat(List<string> paths)
        {
            // Builds a new list, so the caller's list is left unchanged. A null input gives an
            // empty list, order and duplicates are kept, and paths are not trimmed.
            List<string> filePaths = new List<string>();
            if (paths != null)
            {
                foreach (string path in paths)
                {
                    if (SISString.CheckVideoOrPic(path))
                    {
                        filePaths.Add(path);
                    }
                }
            }
            return filePaths;
        }

        //
        //SaveSetting:保存配置
        //
        public int SaveSetting(SettingParam sParam)
        {
            // 1 is returned when sParam is null or ProductVer has no saver. No saver below can
            // produce 1 (ZM9 gives 0, 2, 3, 4, 5, 6 or 7; TD gives 0, 2 or 4; the others give 0 or
            // 4), so 1 always means nothing was saved.
            int retType = 1;
            if (sParam != null)
            {
                // Same version groups as GetSetting, so each version saves to the stores its
                // loader reads.
                if (StartParam.ProductVer == ProductVerType.INDEPENDENT || StartParam.ProductVer == ProductVerType.BALV3
                    || StartParam.ProductVer == ProductVerType.FSV9 || StartParam.ProductVer == ProductVerType.YYTV3 || StartParam.ProductVer == ProductVerType.BAKEV9)
                {//独立版、POSV9
                    retType = SaveZM9Setting(sParam);
                }
                else if (StartParam.ProductVer == ProductVerType.TDLS || StartParam.ProductVer == ProductVerType.TDCY)
                {
                    retType = SaveTDSetting(sParam);
                }
                else if (StartParam.ProductVer == ProductVerType.HBPOSEV9)
                {
                    retType = SaveHBPOSEV9Setting(sParam);
                }
                else if (StartParam.ProductVer == ProductVerType.EBEAUTY5)
                {
                    retType = SaveEBEAUTY5Setting(sParam);
                }
                else if (StartParam.ProductVer == ProductVerType.ISSYYTPROV3)
                {
                    retType = SaveISSYYTPROV3Setting(sParam);
                }
            }
            return retType;
        }

        //
        //SaveZM9Setting:保存ZM9配置
        //
        private int SaveZM9Setting(SettingParam sParam)
        {
            // Additive result: +2 when the local database save fails, +3 when the server save
            // fails, +4 when the XML write fails. For example, if the local save fails and the
            // server save succeeds, the code is 2 and the XML is still written; an XML failure
            // then makes it 6.
            int retType = 0;

            Dictionary<string, string> dbParamDict = new Dictionary<string, string>();
            //device_double_module
            dbParamDict.Add("device_double_module", sParam.IsUseVice ? "1" : "0");

            //device_display_item_pic
            dbParamDict.Add("device_display_item_pic", sParam.IsUseItemPic ? "1" : "0");

            //device_double_FullScreen
            dbParamDict.Add("device_double_FullScreen", sParam.IsFullScreenPlay ? "1" : "0");

            IDbHelper dbHelper = new DbHelper();
            // The server save below is tried even when this local save fails.
            if (!dbHelper.SaveParamToLocalDb(dbParamDict))
            {
                retType = retType + 2;
            }

            if (!dbHelper.SaveParamToServerDb(dbParamDict))
            {
                retType = retType + 3;
            }

            // The code here can only be 0, 2, 3 or 5. The XML is written unless both databases
            // failed (2+3=5), the only value at or above 4.
            if (retType < 4)
            {
                // Play and advert lists are passed as they stand, including null. Single-valued
                // strings are added only when non-empty, so an empty path or welcome text gets no
                // entry in this dictionary.
                Dictionary<string, List<string>> paramValueDict = new Dictionary<string, List<string>>();

                //play
                paramValueDict.Add("play", sParam.PlayFileList);

                //advert
                paramValueDict.Add("advert", sParam.AdvertList);

                //bkgpic
                List<string> tmpParamValueList;
                string tmpParamValue = sParam.BkgPicPath;
                if (!string.IsNullOrEmpty(tmpParamValue))
                {
                    tmpParamValueList = new List<string>();
                    tmpParamValueList.Add(tmpParamValue);
                    paramValueDict.Add("bkgpic", tmpParamValueList);
                }

                //qr_code
                tmpParamValue = sParam.QRCodePath;
                if (!string.IsNullOrEmpty(tmpParamValue))
                {
                    tmpParamValueList = new List<string>();
                    tmpParamValueList.Add(tmpParamValue);
                    paramValueDict.Add("qr_code", tmpParamValueList);
                }

                //logo
                tmpParamValue = sParam.LogoPath;
                if (!string.IsNullOrEmpty(tmpParamValue))
                {
                    tmpParamValueList = new List<string>();
                    tmpParamValueList.Add(tmpParamValue);
                    paramValueDict.Add("logo", tmpParamValueList);
                }

                //welcome
                tmpParamValue = sParam.WelcomeMsg;
                if (!string.IsNullOrEmpty(tmpParamValue))
                {
                    tmpParamValueList = new List<string>();
                    tmpParamValueList.Add(tmpParamValue);
                    paramValueDict.Add("welcome", tmpParamValueList);
                }

                //show_item_list
                tmpParamValueList = new List<string>();
                // Booleans are written as "1" or "0", matching the loaders' exact "1" comparison.
                tmpParamValueList.Add(sParam.IsShowItemList ? "1" : "0");
                paramValueDict.Add("show_item_list", tmpParamValueList);

                // Only a zero return from XmlFile.Write counts as success.
                if (XmlFile.Write(paramValueDict) != 0)
                {
                    retType = retType + 4;
                }
                else
                {
                    try
                    {
                        // After a successful XML write, the INI player_list and adp_list in the
                        // device section are blanked. Any exception here is swallowed and does not
                        // change the returned code.
                        IniFile.SetLocalSysParam("device", "player_list", "", StartParam.IniFilePath);
                        IniFile.SetLocalSysParam("device", "adp_list", "", StartParam.IniFilePath);
                    }
                    catch (Exception)
                    {
                        
                    }
                }

            }

            return retType;
        }

        //
        //SaveTDSetting:保存TD配置
        //
        private int SaveTDSetting(SettingParam sParam)
        {
            // Result is 0; 2 when the TD local database save fails; or 4 when that save succeeded
            // but the XML write failed. No server database is written.
            int retType = 0;

            Dictionary<string, string> dbParamDict = new Dictionary<string, string>();
            //device_double_module
            dbParamDict.Add("device_double_module", sParam.IsUseVice ? "1" : "0");

            //device_display_item_pic
            dbParamDict.Add("device_display_item_pic", sParam.IsUseItemPic ? "1" : "0");

            //device_double_FullScreen
            dbParamDict.Add("device_double_FullScreen", sParam.IsFullScreenPlay ? "1" : "0");

            IDbHelper dbHelper = new TDDbHelper();
            if (!dbHelper.SaveParamToLocalDb(dbParamDict))
            {
                retType = retType + 2;
            }

            // A failed database save skips the XML write entirely, so 2 and 4 never add up here.
            if (retType < 2)//本地配置文件保存成功
            {
                Dictionary<string, List<string>> paramValueDict = new Dictionary<string, List<string>>();

                //play
                paramValueDict.Add("play", sParam.PlayFileList);

                //advert
                paramValueDict.Add("advert", sParam.AdvertList);

                //bkgpic
                List<string> tmpParamValueList;
                string tmpParamValue = sParam.BkgPicPath;
                if (!string.IsNullOrEmpty(tmpParamValue))
                {
                    tmpParamValueList = new List<string>();
                    tmpParamValueList.Add(tmpParamValue);
                    paramValueDict.Add("bkgpic", tmpParamValueList);
                }

                //qr_code
                tmpParamValue = sParam.QRCodePath;
                if (!string.IsNullOrEmpty(tmpParamValue))
                {
                    tmpParamValueList = new List<string>();
                    tmpParamValueList.Add(tmpParamValue);
                    paramValueDict.Add("qr_code", tmpParamValueList);
                }

                //logo
                tmpParamValue = sParam.LogoPath;
                if (!string.IsNullOrEmpty(tmpParamValue))
                {
                    tmpParamValueList = new List<string>();
                    tmpParamValueList.Add(tmpParamValue);
                    paramValueDict.Add("logo", tmpParamValueList);
                }

                //welcome
                tmpParamValue = sParam.WelcomeMsg;
                if (!string.IsNullOrEmpty(tmpParamValue))
                {
                    tmpParamValueList = new List<string>();
                    tmpParamValueList.Add(tmpParamValue);
                    paramValueDict.Add("welcome", tmpParamValueList);
                }

                //show_item_list
                tmpParamValueList = new List<string>();
                tmpParamValueList.Add(sParam.IsShowItemList ? "1" : "0");
                paramValueDict.Add("show_item_list", tmpParamValueList);

                // Unlike the ZM9 saver, the INI file is not touched after a successful write.
                if (XmlFile.Write(paramValueDict) != 0)
                {
                    retType = retType + 4;
                }
            }

            return retType;
        }

        //
        //SaveHBPOSEV9Setting:保存HBPOSEV9配置
        //
        private int SaveHBPOSEV9Setting(SettingParam sParam)
        {
            // Flags included, everything goes into one XML write. The result is 0 or 4, and no
            // database or INI value is touched.
            int retType = 0;

            // Keys must match the XML item names that LoadHBPOSEV9Setting asks for, or saved
            // values will not be read back.
            Dictionary<string, List<string>> paramValueDict = new Dictionary<string, List<string>>();
            List<string> tmpParamValueList;
            string tmpParamValue;

            //double_module
            tmpParamValueList = new List<string>();
            // Saved as "1" or "0". For this version the loaded IsUseVice is forced on anyway in
            // GetSetting.
            tmpParamValueList.Add(sParam.IsUseVice ? "1" : "0");
            paramValueDict.Add("double_module", tmpParamValueList);

            //double_fullscreen
            tmpParamValueList = new List<string>();
            tmpParamValueList.Add(sParam.IsFullScreenPlay ? "1" : "0");
            // The XML name is "double_fullscreen", as in the loader.
            paramValueDict.Add("double_fullscreen", tmpParamValueList);

            //display_item_pic
            tmpParamValueList = new List<string>();
            tmpParamValueList.Add(sParam.IsUseItemPic ? "1" : "0");
            paramValueDict.Add("display_item_pic", tmpParamValueList);

            //play
            paramValueDict.Add("play", sParam.PlayFileList);

            //advert
            paramValueDict.Add("advert", sParam.AdvertList);

            //bkgpic
            tmpParamValue = sParam.BkgPicPath;
            if (!string.IsNullOrEmpty(tmpParamValue))
            {
                tmpParamValueList = new List<string>();
                tmpParamValueList.Add(tmpParamValue);
                paramValueDict.Add("bkgpic", tmpParamValueList);
            }

            //qr_code
            tmpParamValue = sParam.QRCodePath;
            if (!string.IsNullOrEmpty(tmpParamValue))
            {
                tmpParamValueList = new List<string>();
                tmpParamValueList.Add(tmpParamValue);
                paramValueDict.Add("qr_code", tmpParamValueList);
            }

            //logo
            tmpParamValue = sParam.LogoPath;
            if (!string.IsNullOrEmpty(tmpParamValue))
            {
                tmpParamValueList = new List<string>();
                tmpParamValueList.Add(tmpParamValue);
                paramValueDict.Add("logo", tmpParamValueList);
            }

            //welcome
            tmpParamValue = sParam.WelcomeMsg;
            if (!string.IsNullOrEmpty(tmpParamValue))
            {
                tmpParamValueList = new List<string>();
                tmpParamValueList.Add(tmpParamValue);
                paramValueDict.Add("welcome", tmpParamValueList);
            }

            //show_item_list
            tmpParamValueList = new List<string>();
            tmpParamValueList.Add(sParam.IsShowItemList ? "1" : "0");
            paramValueDict.Add("show_item_list", tmpParamValueList);

            // Only a zero return from XmlFile.Write counts as success; any other return makes the
            // code 4.
            if (XmlFile.Write(paramValueDict) != 0)
            {
                retType = retType + 4;
            }

            return retType;
        }

        //
        //SaveEBEAUTY5Setting:保存EBEAUTY5配置
        //
        private int SaveEBEAUTY5Setting(SettingParam sParam)
        {
            // Same XML content and 0-or-4 result as the HBPOSEV9 saver. After a successful write
            // it also resets values in the pos section of the INI file.
            int retType = 0;

            Dictionary<string, List<string>> paramValueDict = new Dictionary<string, List<string>>();
            List<string> tmpParamValueList;
            string tmpParamValue;

            //double_module
            tmpParamValueList = new List<string>();
            // Flags are written to XML, not to a database, matching the items LoadEBEAUTY5Setting
            // reads in its XML branch.
            tmpParamValueList.Add(sParam.IsUseVice ? "1" : "0");
            paramValueDict.Add("double_module", tmpParamValueList);

            //double_fullscreen
            tmpParamValueList = new List<string>();
            tmpParamValueList.Add(sParam.IsFullScreenPlay ? "1" : "0");
            // The XML name is "double_fullscreen", as in the loader.
            paramValueDict.Add("double_fullscreen", tmpParamValueList);

            //display_item_pic
            tmpParamValueList = new List<string>();
            tmpParamValueList.Add(sParam.IsUseItemPic ? "1" : "0");
            paramValueDict.Add("display_item_pic", tmpParamValueList);

            //play
            paramValueDict.Add("play", sParam.PlayFileList);

            //advert
            paramValueDict.Add("advert", sParam.AdvertList);

            //bkgpic
            tmpParamValue = sParam.BkgPicPath;
            if (!string.IsNullOrEmpty(tmpParamValue))
            {
                tmpParamValueList = new List<string>();
                tmpParamValueList.Add(tmpParamValue);
                paramValueDict.Add("bkgpic", tmpParamValueList);
            }

            //qr_code
            tmpParamValue = sParam.QRCodePath;
            if (!string.IsNullOrEmpty(tmpParamValue))
            {
                tmpParamValueList = new List<string>();
                tmpParamValueList.Add(tmpParamValue);
                paramValueDict.Add("qr_code", tmpParamValueList);
            }

            //logo
            tmpParamValue = sParam.LogoPath;
            if (!string.IsNullOrEmpty(tmpParamValue))
            {
                tmpParamValueList = new List<string>();
                tmpParamValueList.Add(tmpParamValue);
                paramValueDict.Add("logo", tmpParamValueList);
            }

            //welcome
            tmpParamValue = sParam.WelcomeMsg;
            if (!string.IsNullOrEmpty(tmpParamValue))
            {
                tmpParamValueList = new List<string>();
                tmpParamValueList.Add(tmpParamValue);
                paramValueDict.Add("welcome", tmpParamValueList);
            }

            //show_item_list
            tmpParamValueList = new List<string>();
            tmpParamValueList.Add(sParam.IsShowItemList ? "1" : "0");
            paramValueDict.Add("show_item_list", tmpParamValueList);

            if (XmlFile.Write(paramValueDict) != 0)
            {
                retType = retType + 4;
            }
            else
            {
                try
                {
                    // pos/double_module is set to "0" and both lists are blanked. INI exceptions
                    // are swallowed and do not affect the returned code.
                    IniFile.SetLocalSysParam("pos", "double_module", "0", StartParam.IniFilePath);
                    IniFile.SetLocalSysParam("pos", "player_list", "", StartParam.IniFilePath);
                    IniFile.SetLocalSysParam("pos", "adp_list", "", StartParam.IniFilePath);
                }
                catch (Exception)
                {

                }
            }

            return retType;
        }

        //
        //SaveISSYYTPROV3Setting:保存ISSYYTPROV3配置
        //
        private int SaveISSYYTPROV3Setting(SettingParam sParam)
        {
            // XML-only save with the same items and the same 0-or-4 result as the HBPOSEV9 saver,
            // and no INI changes afterwards.
            int retType = 0;

            Dictionary<string, List<string>> paramValueDict = new Dictionary<string, List<string>>();
            List<string> tmpParamValueList;
            string tmpParamValue;

            //double_module
            tmpParamValueList = new List<string>();
            tmpParamValueList.Add(sParam.IsUseVice ? "1" : "0");
            paramValueDict.Add("double_module", tmpParamValueList);

            //double_fullscreen
            tmpParamValueList = new List<string>();
            tmpParamValueList.Add(sParam.IsFullScreenPlay ? "1" : "0");
            // The XML name is "double_fullscreen", as in the loader.
            paramValueDict.Add("double_fullscreen", tmpParamValueList);

            //display_item_pic
            tmpParamValueList = new List<string>();
            tmpParamValueList.Add(sParam.IsUseItemPic ? "1" : "0");
            paramValueDict.Add("display_item_pic", tmpParamValueList);

            //play
            paramValueDict.Add("play", sParam.PlayFileList);

            //advert
            paramValueDict.Add("advert", sParam.AdvertList);

            //bkgpic
            tmpParamValue = sParam.BkgPicPath;
            if (!string.IsNullOrEmpty(tmpParamValue))
            {
                tmpParamValueList = new List<string>();
                tmpParamValueList.Add(tmpParamValue);
                paramValueDict.Add("bkgpic", tmpParamValueList);
            }

            //qr_code
            tmpParamValue = sParam.QRCodePath;
            if (!string.IsNullOrEmpty(tmpParamValue))
            {
                tmpParamValueList = new List<string>();
                tmpParamValueList.Add(tmpParamValue);
                paramValueDict.Add("qr_code", tmpParamValueList);
            }

            //logo
            tmpParamValue = sParam.LogoPath;
            if (!string.IsNullOrEmpty(tmpParamValue))
            {
                tmpParamValueList = new List<string>();
                tmpParamValueList.Add(tmpParamValue);
                paramValueDict.Add("logo", tmpParamValueList);
            }

            //welcome
            tmpParamValue = sParam.WelcomeMsg;
            if (!string.IsNullOrEmpty(tmpParamValue))
            {
                tmpParamValueList = new List<string>();
                tmpParamValueList.Add(tmpParamValue);
                paramValueDict.Add("welcome", tmpParamValueList);
            }

            //show_item_list
            tmpParamValueList = new List<string>();
            tmpParamValueList.Add(sParam.IsShowItemList ? "1" : "0");
            paramValueDict.Add("show_item_list", tmpParamValueList);

            // A nonzero XmlFile.Write return adds 4; nothing else can change the result.
            if (XmlFile.Write(paramValueDict) != 0)
            {
                retType = retType + 4;
            }

            return retType;
        }

    }
}
