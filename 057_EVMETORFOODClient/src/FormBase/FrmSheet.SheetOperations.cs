/*
 * Runs the sheet-editing actions of a WinForms form: scale tare and clear-tare, validation of the
 * master and detail rows, toolbar setup and enabling, and the open, new, save, approve, delete,
 * receipt-print and scan commands. The commands share form state: _sheetState, _sheetNo,
 * _isChange, _domainModel, _baseSheetBll and the detail table dgvDetail.DtSource. Saving runs
 * AcceptChanges, the approval-state check, master validation, CheckItemNO_QtyVisible and detail
 * validation, then builds entities through the virtual hooks and inserts or updates. Every
 * successful save and approval ends in InitSheet. LoadToolBar must run before
 * SetSheetControlsState, which looks up the buttons it created by name.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic; 
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Device;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Base;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Promote;
using EVMETOR.FOOD.Client.FormCommon;
using EVMETOR.FOOD.Client.Pos;
using EVMETOR.FOOD.Device.Balance;
using EVMETOR.FOOD.DalHelper;

namespace EVMETOR.FOOD.Client.FormBase
{
    /// <summary>
    /// 单据基础类
    /// </summary>
    public partial class FrmSheet : FrmBase
    {
        #region 扩展方法

        /// <summary>
        /// 去皮
        /// </summary>
        private void btnSetTare_Click(object sender, EventArgs e)
        {
            // JN_JK and DS_982 scale types are refused before the balance setting is even checked.
            if (GParam.DefaultScalesType == PCScalesTypeEnum.JN_JK || GParam.DefaultScalesType == PCScalesTypeEnum.DS_982)
            {
                //ds982不支持通讯去皮功能
                MsgBox.Show("当前计价秤类型不支持去皮功能！");
                return;
            }

            // BalanceType.NULL means no PC scale or price scale is configured, so there is nothing
            // to send the command to.
            if (BalanceFatory.Balance == BalanceType.NULL)
            {
                MsgBox.Show("未设置PC秤或计价秤类型，无法使用去皮功能！");
                return;
            }

            // There are two paths. For scale types other than Xinda, and when IsDS982 is false,
            // the tare command goes to the device and its integer code is checked. Otherwise the
            // current reading is kept as a software tare in GParam.GlobalTare.
            if (GParam.DefaultScalesType != PCScalesTypeEnum.Xinda && !GParam.IsDS982)
            {
                // Gets the device object for the configured balance type and copies the Isps1xdCom
                // flag onto it before sending the command.
                BalanceBase _Balance = BalanceFatory.GetBll(BalanceFatory.Balance);
                _Balance.Isps1xdCom = GParam.Isps1xdCom;
                int reslut = _Balance.SetTare();
                // Only the code 240 counts as success; any other code is shown in front of the
                // failure text.
                if (reslut != 240)
                {
                    MsgBox.Show(Convert.ToString(reslut) + "去皮失败!");
                }
                else
                {
                    MsgBox.Show("去皮成功！");
                }
            }
            else
            {
                // 0.1 is the starting value handed by ref to GetData, which may replace it with
                // the reading; if it doesn't, 0.1 is what gets stored.
                decimal _Tare = 0.1M;
                BalanceFatory.GetData(BalanceFatory.Balance, ref _Tare);
                if (GParam.IsQtyMultiply)//去皮数量翻倍
                {
                    // With IsQtyMultiply on, a reading of 0.25 becomes a stored tare of 0.5.
                    _Tare *= 2;
                }
                // The tare lives in shared GParam state rather than on the device, so clearing it
                // on this path also only touches GParam.
                GParam.GlobalTare = _Tare;
                MsgBox.Show("去皮成功！");
            }
        }

        /// <summary>
        /// 清皮
        /// </summary>
        private void btnClearTare_Click(object sender, EventArgs e)
        {
            // Same type and configuration guards as tare, in the same order.
            if (GParam.DefaultScalesType == PCScalesTypeEnum.JN_JK || GParam.DefaultScalesType == PCScalesTypeEnum.DS_982)
            {
                //ds982不支持通讯清皮功能
                MsgBox.Show("当前计价秤类型不支持清皮功能！");
                return;
            }
            if (BalanceFatory.Balance == BalanceType.NULL)
            {
                MsgBox.Show("未设置PC秤或计价秤，无法使用清皮功能！");
                return;
            }
            // Same split as tare: device command for most scale types, global value for Xinda or
            // DS982.
            if (GParam.DefaultScalesType != PCScalesTypeEnum.Xinda && !GParam.IsDS982)
            {
                BalanceBase _Balance = BalanceFatory.GetBll(BalanceFatory.Balance);
                _Balance.Isps1xdCom = GParam.Isps1xdCom;
                // ClearTare uses the same 240 success code as SetTare.
                int reslut = _Balance.ClearTare();
                if (reslut != 240)
                {
                    MsgBox.Show(Convert.ToString(reslut) + " 清皮失败!");
                }
                else
                {
                    MsgBox.Show("清皮成功！");
                }
            }
            else
            {
                // The software clear resets the global tare to 0.1, the same start value the tare
                // path uses, not to zero.
                GParam.GlobalTare = 0.1M;
                MsgBox.Show("清皮成功！");
            }
        }

        #endregion 扩展方法
 
        #region 单据操作

        /// <summary>
        /// 主单验证
        /// </summary>
        /// <returns></returns>
        protected virtual bool MasterDataValiad()
        {
            // Base hook that always passes; forms override it to validate master fields, and both
            // save and approve stop when it returns false.
            return true;
        }

        /// <summary>
        /// 检查明细
        /// </summary>
        /// <param name="retMsg"></param>
        /// <param name="intDelRow"></param>
        /// <returns></returns>
        private bool CheckDetailRows(ref string retMsg, ref int intDelRow)
        {
            // Walks the view row by row. Rows with a blank item_no are removed silently. The
            // method stops at the first row whose real_qty is zero or less and reports that row's
            // view index, or it reports -1 when nothing is left.
            int i = 0;
            bool jDel = false;

            string item_no = "";
            // Count is read again on every pass because deletions shrink the view while the loop
            // runs.
            while (i < dgvDetail.DtSource.DefaultView.Count)
            {
                jDel = false;
                DataRowView drvRow = dgvDetail.DtSource.DefaultView[i];
                // A row without an item number is only marked here; it is removed below without
                // asking.
                if (string.IsNullOrEmpty(drvRow["item_no"].ToString()))
                {
                    jDel = true;
                }
                else if (_transNo == SheetTransNo.WposSale && Convert.ToDecimal(SIString.TryDec(drvRow["send_qty"])) > 0)
                {
                    //配送议价差异单的时候 已经配送的数量不为0时不检查数量
                }
                else if (Convert.ToDecimal(SIString.TryDec(drvRow["real_qty"])) <= 0)
                {
                    // A row reaches this branch only when real_qty is zero or negative and it is
                    // not a WposSale row with a positive send_qty. The message numbers rows from
                    // one, so view index 2 reads as row 3.
                    intDelRow = i;
                    item_no = drvRow["item_no"].ToString();
                    retMsg = "第" + (i + 1).ToString() + "行商品[" + SIString.TryStr(item_no).Trim() + "]数量为“0”是否要删除？";
                    return false;
                }
                if (jDel)
                {
                    // AcceptChanges takes the deleted row out of the table, so later
                    // DtSource.Rows.Count checks no longer count it. It also commits every other
                    // pending change in the table.
                    drvRow.Delete();
                    dgvDetail.DtSource.AcceptChanges();
                    BindUnitNo2Combox();
                }
                else
                {
                    // i advances only when the row stays; after a removal the next row has moved
                    // into position i.
                    i++;
                }
            }
            #region 不支持0数量的
            // An empty view after the removals fails with intDelRow -1, which DetailDataValiad
            // shows as a plain error instead of a delete prompt.
            if (dgvDetail.DtSource.DefaultView.Count <= 0)
            {
                retMsg = "单据明细不能为空，请输入明细！";
                intDelRow = -1;
                return false;
            }
            #endregion 

            return true;
        }

        /// <summary>
        /// 明细验证
        /// </summary>
        /// <returns></returns>
        protected virtual bool DetailDataValiad()
        {
            // Repeats CheckDetailRows until it passes. Each zero-quantity row gets its own Yes/No
            // prompt, so two such rows mean two prompts. Yes deletes the row and checks again; No
            // aborts validation.
            int intDelRow = 0;
            // The message comes back through the shared _Msg field, which other methods in this
            // form also reuse for prompts.
            while (!CheckDetailRows(ref _Msg, ref intDelRow))
            {
                if (intDelRow < 0)
                {
                    MsgBox.Show(_Msg);
                    return false;
                }
                if (MsgBox.ShowYesNo(_Msg) == DialogResult.Yes)
                {
                    // The index is the view position reported by CheckDetailRows. It still points
                    // at the same row because nothing changed between the check and this delete.
                    dgvDetail.DtSource.DefaultView.Delete(intDelRow);
                    dgvDetail.DtSource.AcceptChanges();
                    BindUnitNo2Combox();
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 审批前检查
        /// </summary>
        /// <returns></returns>
        protected virtual bool LastCheckBeforeApprove()
        {
            // Base hook that always passes. Approve calls it only for a sheet that is not yet
            // approved, after all prompts have been answered.
            return true;
        }

        /// <summary>
        /// 单据控件状态
        /// </summary>
        protected virtual void SetSheetControlsState()
        {
            //盘点单的功能操作有所变动
            if (_transNo == SheetTransNo.FitStockSave)
            {
                // FitStockSave sheets return before any lookup. LoadToolBar never adds tliNew,
                // tliSave, tliApprove or tliDel for that transaction number.
                return;
            }

            // Init leaves the sheet editable with no approve, delete or print. Save enables every
            // main action, with print depending on PrtAfterApprove. Approve makes everything
            // read-only except new, print, copy, export and settings.
            switch (_sheetState)
            {
                case SheetState.Init:
                    tlMain.Items["tliNew"].Enabled = true;
                    tlMain.Items["tliSave"].Enabled = true;
                    tlMain.Items["tliApprove"].Enabled = false;
                    tlMain.Items["tliDel"].Enabled = false;
                    tlMain.Items["tliPrint"].Enabled = false;
                    tlMain.Items["tliPosPrint"].Enabled = false;

                    tlDetailList.Items["detail_add"].Enabled = true;
                    tlDetailList.Items["detail_del"].Enabled = true;
                    tlDetailList.Items["detail_additem"].Enabled = true;
                    tlDetailList.Items["detail_scan"].Enabled = true;
                    tlDetailList.Items["detail_copy"].Enabled = true;
                    tlDetailList.Items["detail_getin"].Enabled = true;
                    tlDetailList.Items["detail_getout"].Enabled = true;
                    tlDetailList.Items["detail_setting"].Enabled = true;
                    // detail_edit is set in Init and Approve but not in Save, so in Save it keeps
                    // whatever state it had before.
                    tlDetailList.Items["detail_edit"].Enabled = true;
                  
                    pnlMasterInfo.Enabled = true;
                    dgvDetail.ReadOnly = false;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    lblAppr.Visible = false;

                    break;
                case SheetState.Save:
                    tlMain.Items["tliNew"].Enabled = true;
                    tlMain.Items["tliSave"].Enabled = true;
                    tlMain.Items["tliApprove"].Enabled = true;
                    tlMain.Items["tliDel"].Enabled = true;
                    // When PrtAfterApprove reads "1" (also the default), both print buttons stay
                    // off until the sheet is approved.
                    if (BLL.GCommonBll.GetSysParm("000", "PrtAfterApprove", "1").Equals("1"))
                    {
                        tlMain.Items["tliPrint"].Enabled = false;
                        tlMain.Items["tliPosPrint"].Enabled = false;
                    }
                    else
                    {
                        tlMain.Items["tliPrint"].Enabled = true;
                        tlMain.Items["tliPosPrint"].Enabled = true;
                    }
                    tlDetailList.Items["detail_add"].Enabled = true;
                    tlDetailList.Items["detail_del"].Enabled = true;
                    tlDetailList.Items["detail_additem"].Enabled = true;
                    tlDetailList.Items["detail_scan"].Enabled = true;
                    tlDetailList.Items["detail_copy"].Enabled = true;
                    tlDetailList.Items["detail_getin"].Enabled = true;
                    tlDetailList.Items["detail_getout"].Enabled = true;
                    tlDetailList.Items["detail_setting"].Enabled = true;

                    pnlMasterInfo.Enabled = true;
                    dgvDetail.ReadOnly = false;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    lblAppr.Visible = false;
                    break;
                case SheetState.Approve:
                    tlMain.Items["tliNew"].Enabled = true;
                    tlMain.Items["tliSave"].Enabled = false;
                    tlMain.Items["tliApprove"].Enabled = false;
                    tlMain.Items["tliDel"].Enabled = false;
                    tlMain.Items["tliPrint"].Enabled = true;
                    tlMain.Items["tliPosPrint"].Enabled = true;

                    tlDetailList.Items["detail_add"].Enabled = false;
                    tlDetailList.Items["detail_del"].Enabled = false;
                    tlDetailList.Items["detail_additem"].Enabled = false;
                    tlDetailList.Items["detail_scan"].Enabled = false;
                    tlDetailList.Items["detail_copy"].Enabled = true;
                    tlDetailList.Items["detail_getin"].Enabled = false;
                    tlDetailList.Items["detail_getout"].Enabled = true;//导出权限处理
                    tlDetailList.Items["detail_setting"].Enabled = true;
                    tlDetailList.Items["detail_edit"].Enabled = false;

                    pnlMasterInfo.Enabled = false;
                    // Approved sheets are read-only and select whole rows instead of single cells.
                    dgvDetail.ReadOnly = true;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    lblAppr.Visible = true;
                    // BringToFront keeps the approval label above the other controls it overlaps.
                    lblAppr.BringToFront();
                    break;
            }

            #region 根据权限处理控件状态

            // The permission pass runs after the state switch, so it can only disable buttons,
            // never re-enable them. For example, a saved sheet without GrantPrint loses both print
            // buttons. This block leaves tliPosPrint, detail_copy and detail_edit as the state
            // switch set them.
            if (!MenuModel.GrantOpen)
            {
                tlMain.Items["tliNew"].Enabled = false;
                tlMain.Items["tliSave"].Enabled = false;
                tlMain.Items["tliApprove"].Enabled = false;
                tlMain.Items["tliDel"].Enabled = false;
                tlMain.Items["tliPrint"].Enabled = false;
                tlDetailList.Items["detail_add"].Enabled = false;
                tlDetailList.Items["detail_del"].Enabled = false;
                tlDetailList.Items["detail_additem"].Enabled = false;
                tlDetailList.Items["detail_scan"].Enabled = false;
                tlDetailList.Items["detail_getin"].Enabled = false;
                tlDetailList.Items["detail_getout"].Enabled = false;
                tlDetailList.Items["detail_setting"].Enabled = false;
                pnlMasterInfo.Enabled = false;
            }
            // Without edit rights, save and the detail edit tools are turned off, but detail_add
            // is left as the state switch set it.
            if (!MenuModel.GrantEdit)
            {
                tlMain.Items["tliSave"].Enabled = false;
                ////明细编辑权限
                tlDetailList.Items["detail_del"].Enabled = false;
                tlDetailList.Items["detail_additem"].Enabled = false;
                tlDetailList.Items["detail_scan"].Enabled = false;
                tlDetailList.Items["detail_getout"].Enabled = false;
            }
            if (!MenuModel.GrantDelete)
            {
                tlMain.Items["tliDel"].Enabled = false;
            }
            if (!MenuModel.GrantPrint)
            {
                tlMain.Items["tliPrint"].Enabled = false;
                tlMain.Items["tliPosPrint"].Enabled = false;
            }
            if (!MenuModel.GrantSetting)
            {
                tlDetailList.Items["detail_setting"].Enabled = false;
            }
            if (!MenuModel.GrantApprove)
            {
                tlMain.Items["tliApprove"].Enabled = false;
            }
            //excel 导出导入2个权限控件处理
            if (!MenuModel.GrantExcel)
            {
                // The Excel right controls both import and export, on top of any earlier
                // disabling.
                tlDetailList.Items["detail_getout"].Enabled = false;
                tlDetailList.Items["detail_getin"].Enabled = false;
            }

            #endregion 

        }

        /// <summary>
        /// 加载快捷菜单栏，默认在tlMain上加载最基本功能，新增，打开，保存，审核，删除，打印，退出
        /// </summary>
        protected virtual void LoadToolBar()
        {
            // Buttons are added in display order, and each gets the Name that
            // SetSheetControlsState and the permission pass use to look it up.
            ToolStripItem tempTsi;

            tempTsi = tlMain.Items.Add("打开(&O)", Properties.Resources.sheet_master_open, new EventHandler(tlMain_OpenSheet));
            tempTsi.TextImageRelation = TextImageRelation.ImageAboveText;
            tempTsi.Name = "tliOpen";

            //库存成本调整单据不允许新建和保存
            if (_transNo != SheetTransNo.FitStockSave)
            {
                // New, save, approve and delete are only created for transaction numbers other
                // than FitStockSave; SetSheetControlsState returns early for that number to match.
                tempTsi = tlMain.Items.Add("新建(&N)", Properties.Resources.sheet_master_new, new EventHandler(tlMain_NewSheet));
                tempTsi.TextImageRelation = TextImageRelation.ImageAboveText;
                tempTsi.Name = "tliNew";
                tempTsi = tlMain.Items.Add("保存(&S)", Properties.Resources.sheet_master_save, new EventHandler(tlMain_SaveData));
                tempTsi.TextImageRelation = TextImageRelation.ImageAboveText;
                tempTsi.Name = "tliSave";
                tempTsi = tlMain.Items.Add("审核(&V)", Properties.Resources.sheet_master_approve, new EventHandler(tlMain_Approve));
                tempTsi.TextImageRelation = TextImageRelation.ImageAboveText;
                tempTsi.Name = "tliApprove";
                tlMain.Items.Add(new ToolStripSeparator());
                tempTsi = tlMain.Items.Add("删除单据(&D)", Properties.Resources.sheet_master_delete, new EventHandler(tlMain_DelSheet));
                tempTsi.TextImageRelation = TextImageRelation.ImageAboveText;
                tempTsi.Name = "tliDel";
                tlMain.Items.Add(new ToolStripSeparator());
            }
            tempTsi = tlMain.Items.Add("打印(&P)", Properties.Resources.sheet_master_print, new EventHandler(tlMain_Print));
            tempTsi.TextImageRelation = TextImageRelation.ImageAboveText;
            tempTsi.Name = "tliPrint";
            tempTsi = tlMain.Items.Add("小票打印(&K)", Properties.Resources.sheet_master_posprint, new EventHandler(tlMain_PosPrint));
            tempTsi.TextImageRelation = TextImageRelation.ImageAboveText;
            tempTsi.Name = "tliPosPrint";
            // Exit is right-aligned, so it sits at the far end of the strip apart from the sheet
            // actions.
            tempTsi = tlMain.Items.Add("退出(Esc)", Properties.Resources.sheet_master_exit, new EventHandler(btnClose_Click));
            tempTsi.TextImageRelation = TextImageRelation.ImageAboveText;
            tempTsi.Name = "btnClose";
            tempTsi.Alignment = ToolStripItemAlignment.Right;
        }

        /// <summary>
        /// 打开单据
        /// </summary>
        protected virtual void tlMain_OpenSheet(object sender, EventArgs e)
        {
            // The list form's type name is built from the runtime form's namespace plus
            // "FrmSheetList" plus the enum name. A form in namespace X with WposSale resolves
            // X.FrmSheetListWposSale. If Type.GetType finds no such type it returns null, and
            // CreateInstance then throws.
            using (var frm = (FrmSheetList)Activator.CreateInstance(Type.GetType(string.Format("{0}.FrmSheetList{1}", GetType().Namespace, _transNo))))
            {
                frm.MenuModel = MenuModel;
                frm.ShowDialog();
                // SheetNo is read however the dialog was closed, and InitSheet then loads whatever
                // number it holds.
                _sheetNo = frm.SheetNo;
            }
            InitSheet(); //打开单据
        }

        /// <summary>
        /// 新建单据
        /// </summary>
        protected virtual void tlMain_NewSheet(object sender, EventArgs e)
        {
            // EndEdit commits a cell still being edited so its value counts in the change check.
            dgvDetail.EndEdit();
            // The prompt appears only when there are rows and _isChange is set; otherwise the
            // sheet is replaced at once.
            if (dgvDetail.DtSource.DefaultView.Count > 0 && _isChange)
            {
                switch (_sheetState)
                {
                    case SheetState.Approve:
                        //审核状态不能修改明细
                        break;
                    case SheetState.Init:
                    case SheetState.Save:
                        // Without edit rights the changes are dropped without asking.
                        if (MenuModel.GrantEdit)
                        {
                            DialogResult result = MsgBox.ShowYesNoCancel( "单据明细已修改，是否保存单据? \r\n \r\n[是]--保存，[否]--新建，[取消]--继续. ");
                            if (result == DialogResult.Yes)
                            {
                                // Yes saves instead of starting a new sheet here; saving ends with
                                // its own InitSheet call.
                                tlMain_SaveData(null, null);
                                return; //保存单据之后,有InitSheet()方法，InitSheet()方法内也有NewSheet的方法
                            }
                            if (result == DialogResult.Cancel)
                                return;
                        }
                        break;
                }
            }
            // Clearing the number before InitSheet is what sets this apart from tlMain_OpenSheet,
            // which sets _sheetNo from the list form first.
            _sheetNo = string.Empty;
            InitSheet();
        }

        /// <summary>
        /// 获指主单实体（保存数据库时，使用）
        /// </summary>
        /// <returns></returns>
        protected virtual IEntity GetMasterEntityData()
        {
            // Base hook returning null; save throws when a form does not override it.
            return null;
        }

        /// <summary>
        /// 获指明细实体
        /// </summary>
        /// <param name="masterEntity"></param>
        /// <returns></returns>
        protected virtual List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            // Base hook returning null; save then reports that no detail data was chosen.
            return null;
        }

        /// <summary>
        /// 保存单据
        /// </summary>
        protected virtual void tlMain_SaveData(object sender, EventArgs e)
        {
            // Rows.Count below counts table rows, not only those visible in the view.
            AcceptChanges();
            if (dgvDetail.DtSource.Rows.Count <= 0)
            {
                MsgBox.Show("单据明细至少输入一笔数据！");
                return;
            }
            // Saving an approved sheet does nothing and shows no message.
            if (_sheetState == SheetState.Approve)
            {
                return;
            }

            if (_sheetState == SheetState.Save)
            {
                // Checks the stored sheet for approval even though the form still shows Save
                // state; if it is approved, the form reloads instead of overwriting it.
                GCommonBll.SetEntityFieldValue(_domainModel, "sheet_no", _sheetNo);
                if (_baseSheetBll.IsApprove(_domainModel))
                {
                    MsgBox.Show(string.Format("单据[{0}]已审核！请检查！", _sheetNo));
                    InitSheet();
                    return;
                }
            }
            //检查主单验证
            if (!MasterDataValiad())
            {
                return;
            }
            if (!CheckItemNO_QtyVisible())
            {
                return;
            }
            //明细验证
            if (!DetailDataValiad())
            {
                return;
            }

            //数据组织部分
            IEntity masterEntity = GetMasterEntityData();
            if (masterEntity == null)
            {
                throw new ArgumentNullException("masterEntity不能为空!");
            }
            // This first call only checks that some detail data exists. Both save paths build the
            // list again before writing.
            List<IEntity> detailEntityList = GetDetailEntityData(masterEntity);
            if (detailEntityList == null || detailEntityList.Count < 1)
            {
                MsgBox.ShowError("保存失败，必须选择明细数据！");
                return;
            }
            try
            {
                if (_sheetState == SheetState.Init)
                {
                    // The number comes from the BLL using the transaction enum name, the master
                    // entity's type name and the branch. An empty result stops the save before
                    // anything is written.
                    string sheetNo = _baseSheetBll.GetSheetNo(_transNo.ToString(), masterEntity.GetType().Name, GVar.BranchNo);
                    if (string.IsNullOrEmpty(sheetNo))
                    {
                        MsgBox.ShowError("单号获取失败！");
                        return;
                    }
                    GCommonBll.SetEntityFieldValue(masterEntity, "sheet_no", sheetNo);
                    // Details are rebuilt after sheet_no has been written into the master entity
                    // they are built from.
                    detailEntityList = GetDetailEntityData(masterEntity);
                    _baseSheetBll.InsertSheet(masterEntity, detailEntityList);
                    _sheetNo = sheetNo;
                }
                else //主单状态是"保持"时，仅仅执行更新操作。
                {
                    detailEntityList = GetDetailEntityData(masterEntity);
                    _baseSheetBll.UpdateSheet(masterEntity, detailEntityList);
                }
                //保存成功后更新差异单状态
                if (!string.IsNullOrEmpty(_pdj_sheet) && !string.IsNullOrEmpty(_sheetNo))
                {
                    // When a difference sheet is pending in _pdj_sheet, it is updated with 1 and
                    // the saved number, then cleared so this happens once.
                    IMPdjinBll _IMPdjinBll = new IMPdjinBll();
                    _IMPdjinBll.Update_t_im_pdjin(_pdj_sheet, 1, _sheetNo);
                    _pdj_sheet = string.Empty;
                }
                MsgBox.Show("保存成功!");
            }
            catch (Exception ex)
            {
                // An exception whose message contains that connection-closed text is passed up to
                // the caller. Any other exception is shown, and the method returns without logging
                // or reloading.
                if (ex.Message.Contains("远程主机强迫关闭了一个现有的连接"))
                {
                    throw ex;
                }
                else
                {
                    MsgBox.ShowError("保存失败！"+ ex.Message);
                    return;
                }
            }
            // _sheetState still holds the state from before the save, so the log says added for
            // Init and modified otherwise.
            if (_sheetState == SheetState.Init)
            {
                GLogger.WriteDBLog(this.Text.ToString(), "新增单据：" + _sheetNo);
            }
            else
            {
                GLogger.WriteDBLog(this.Text.ToString(), "修改单据：" + _sheetNo);
            }

            // _isChange is cleared only after InitSheet reloads the sheet.
            InitSheet();
            _isChange = false;
            // The offer to approve appears only with approve rights and when Prompt_approve reads
            // "1", which is its default.
            if (MenuModel.GrantApprove && BLL.GCommonBll.GetSysParm("000", "Prompt_approve", "1") == "1")
            {
                _Msg = "  当前单据保存成功！是否现在审核[" + this.Text + "]？ \r\n  \r\n  选择<是>--当前单据将立即生效;  \r\n  选择<否>--当前单据数据单不生效，直至您审核才生效！ \r\n  \r\n  下次打开未审核单据，您可以进行审核！";
                if (MsgBox.ShowYesNo(_Msg) == DialogResult.Yes)
                {
                    // A bool sender makes tlMain_Approve skip its own confirmation, since the user
                    // has just said Yes. tlMain_Approve still returns at once unless _sheetState
                    // is Save at this point.
                    tlMain_Approve(false, e);
                }
            }
        }

        /// <summary>
        /// 审核单据
        /// </summary>
        protected virtual void tlMain_Approve(object sender, EventArgs e)
        {
            // Only a saved, unapproved sheet can be approved; any other state returns silently.
            if (_sheetState != SheetState.Save)
            {
                return;
            }
            AcceptChanges();
            //检查主单验证
            if (!MasterDataValiad())
            {
                return;
            }
            if (!CheckItemNO_QtyVisible())
            {
                return;
            }
            if (!DetailDataValiad())
            {
                return;
            }
            //检查数据是否已修改
            if (_isChange && MsgBox.ShowYesNo("存在修改数据，是否保存后再审核？") == DialogResult.Yes)
            {
                // Saves and sets _isApproveAftSave, then returns without approving in this call;
                // the save itself may offer the approval prompt.
                tlMain_SaveData(sender, e);
                _isApproveAftSave = true;
                return;
            }
            // Callers that pass a bool sender, such as tlMain_SaveData, skip this question.
            if (!(sender is bool) && MsgBox.ShowYesNo("是否需要审核？") == DialogResult.No)
            {
                return;
            }
            // sheet_no and confirm_man are written into _domainModel before both the approval
            // check and the Approve call use it.
            GCommonBll.SetEntityFieldValue(_domainModel, "sheet_no", _sheetNo);
            GCommonBll.SetEntityFieldValue(_domainModel, "confirm_man", GOper.OperId);
            if (_baseSheetBll.IsApprove(_domainModel))
            {
                MsgBox.Show(string.Format("单据[{0}]已审核！请检查！", _sheetNo));
            }
            else
            {
                // This hook runs only when the stored sheet is not yet approved.
                if (!LastCheckBeforeApprove())
                {
                    return;
                }
                bool isSuccess = _baseSheetBll.Approve(_domainModel);
                if (isSuccess)
                {
                    GLogger.WriteDBLog(this.Text.ToString(), "审核单据：" + _sheetNo);
                    MsgBox.Show("审核成功！");
                }
                else
                {
                    MsgBox.ShowError("审核失败！");
                }
            }          
            //按单据编号获取调价差异单-分店差异调价--审核
            if (_transNo == SheetTransNo.FitPriceMendParm)
            {
                // For FitPriceMendParm, the generated difference sheet numbers are looked up and
                // trailing commas trimmed, so "A1,A2," shows as "A1,A2". This runs even when
                // approval failed or the sheet was already approved.
                string sheetnoCY = GCommonBll.GetSheetMDNo(_sheetNo);
                if (!string.IsNullOrEmpty(sheetnoCY))
                {
                    MsgBox.Show(string.Format("生成的差异单单号为：{0}", sheetnoCY.TrimEnd(',')));
                }
            }
            // Reached on every path past the validation checks, including a failed approval, so
            // the form always reloads from storage.
            InitSheet();//审批后初始化
        }

        /// <summary>
        /// 删除单据
        /// </summary>
        protected virtual void tlMain_DelSheet(object sender, EventArgs e)
        {
            if (MsgBox.ShowYesNo("是否确认删除当前单据？") == DialogResult.Yes)
            {
                GCommonBll.SetEntityFieldValue(_domainModel, "sheet_no", _sheetNo);
                // An approved sheet is never deleted; the form reloads to show its real state.
                if (_baseSheetBll.IsApprove(_domainModel))
                {
                    MsgBox.Show(string.Format("单据[{0}]已审核！请检查！", _sheetNo));
                    InitSheet();
                    return;
                }
                if (_baseSheetBll.DeleteSheet(_domainModel))
                {
                    GLogger.WriteDBLog(this.Text.ToString(), "删除单据：" + _sheetNo);
                    MsgBox.Show("单据[" + SIString.TryStr(_sheetNo).Trim() + "]删除成功！");
                    InitSheet();  //删除之后.
                }
                else
                {
                    // On failure the form keeps its current state and contents.
                    MsgBox.Show("单据[" + SIString.TryStr(_sheetNo).Trim() + "]删除失败！");
                }
            }
        }

        /// <summary>
        /// 打印单据
        /// </summary>
        protected virtual void tlMain_Print(object sender, EventArgs e)
        {
            //由子类重写实现打印
        }

        /// <summary>
        /// 热敏打印
        /// </summary>
        protected virtual void tlMain_PosPrint(object sender, EventArgs e)
        {
            //检查打印时候是否选择数据
            if (_sheetState == SheetState.Init && _transNo != SheetTransNo.FitStockSave)
            {
                // Receipt printing needs a saved or approved sheet, except for FitStockSave, which
                // may print from Init.
                MsgBox.Show("必须在保存或审核状态才能使用小票打印功能！");
                return;
            }
            //这里只是判断列表中是否有数据。没有设置打印
            if (dgvDetail.DtSource.Rows.Count <= 0)
            {
                // An empty table or a failed printer init returns without any message.
                return;
            }
            if (!GPrinter.Init(true))
            {
                return;
            }
            // Title lines go first and the form's lines follow. An empty body prints nothing, not
            // even the title.
            List<PrintString> pList = GPrinter.GetPosTitle();
            List<PrintString> pList2 = GetPosPrintList();
            if (pList2 == null || pList2.Count == 0)
            {
                return;
            }
            foreach (var p in pList2)
            {
                pList.Add(p);
            }
            GPrinter.PrintStrings(pList);
        }

        /// <summary>
        /// 获取小票打印内容
        /// </summary>
        /// <returns></returns>
        protected virtual List<PrintString> GetPosPrintList()
        {
            // The base list is empty, so tlMain_PosPrint prints nothing unless a form overrides
            // this.
            return new List<PrintString>();
        }

        /// <summary>
        /// 明细扫描，在dgvdetail中找到商品数量累计起来
        /// </summary>
        /// <param name="item_no">商品编号</param>
        /// <param name="item_qty">商品数量</param>
        protected virtual ScanModel FindCurrentRow(string item_no, decimal item_qty)
        {
            // When the scanned code is found as a unit code, the quantity is multiplied by
            // unit_spec (1 when that is missing), so scanning 2 of a code with unit_spec 6 gives
            // 12.
            var _ItemBll = new ItemBll();
            System.Data.DataTable dt = _ItemBll.GetItemMuchUnitByUnitCode(item_no);
            if (dt != null && dt.Rows.Count > 0)
            {
                System.Data.DataRow dr = dt.Rows[0];
                item_qty = item_qty * SIString.TryDec(dr["unit_spec"], 1);
            }
            ScanModel scanModel = new ScanModel();
            scanModel.ItemNoColName = "item_no";
            scanModel.ItemNo = item_no;
            scanModel.QtyColName = "real_qty";
            scanModel.ItemQty = item_qty;
            // Only the first matching row is used. A row matches on the scanned code or on the
            // item_no found by the unit lookup, and its real_qty is added: a row holding 5 plus
            // the 12 above gives 17. With no match, FindRow stays unset and ItemQty is just the
            // scanned amount.
            foreach (DataGridViewRow row in dgvDetail.Rows)
            {
                if (SIString.TryStr(row.Cells[scanModel.ItemNoColName].Value) == scanModel.ItemNo || (dt != null && dt.Rows.Count > 0 && SIString.TryStr(dt.Rows[0]["item_no"]) == SIString.TryStr(row.Cells[scanModel.ItemNoColName].Value)))
                {
                    scanModel.FindRow = row;
                    scanModel.ItemQty = SIString.TryDec(row.Cells[scanModel.QtyColName].Value) + scanModel.ItemQty;
                    break;
                }
            }
            return scanModel;
        }

        /// <summary>
        /// 扫描
        /// </summary>
        protected virtual void tlDetailList_Scan(object sender, EventArgs e)
        {
            // Scanning is refused on approved sheets, matching the disabled scan button.
            if (_sheetState == SheetState.Approve)
            {
                MsgBox.Show("审核状态下不能使用扫描功能！");
                return;
            }
            if (!CheckItemNO_QtyVisible())
            {
                return;
            }
            // Only one scan window at a time: if one is already showing, nothing happens.
            if (_frmScan != null && _frmScan.Visible)
            {
                return;
            }
            // A new window is created each time; its scan event goes to _frmScan_ScanEevent, and
            // Show(this) opens it modelessly, owned by this form.
            _frmScan = new FrmItemScan();
            _frmScan.ScanEevent += new FrmItemScan.ScanEeventHandler(_frmScan_ScanEevent);
            _frmScan.Show(this);
        }

        #endregion 单据操作
    }
}
