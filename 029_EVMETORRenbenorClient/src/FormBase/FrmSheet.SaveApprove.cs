/*
 * Saves, approves, deletes and prints stock sheets, and fills the detail grid from item scans,
 * with two paths chosen by transaction kind. The five production kinds ME, MB, MC, RE and MK work
 * on the typed _sheetData through _sheetRepository. Every other kind goes through _baseSheetBll
 * with IEntity master and detail objects built from the form. Saving validates, gives a new sheet
 * its number, inserts or updates and then resets the form with InitSheet. A save may then offer
 * approval by calling tlMain_Approve with a null sender, and approval and deletion both refuse
 * sheets already marked approved.
 */
using System;
using PrintString = EVMETOR.Hardware.Printer.PrintString;
using IBindingControl = EVMETOR.Win.IBindingControl;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Utils;
using EVMETOR.Renbenor.DAL.EF;
using EVMETOR.Renbenor.Device;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Mft;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.FormCommon;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.Template;

using System.Linq.Expressions;
using EVMETOR.Renbenor.ExControls.DataGrid;

using Global = EVMETOR.Renbenor.Common.Global;
using GVar = EVMETOR.Renbenor.Common.Global.GVar;

namespace EVMETOR.Renbenor.Client.FormBase
{
    public partial class FrmSheet : FrmBase
    {
        /// <summary>
        /// Saves a production-kind sheet and returns true only after the row was inserted or
        /// updated. A failed check, an already approved sheet or an exception returns false. On
        /// success _sheetNo holds the saved number and _isChange is cleared.
        /// </summary>
        private bool SaveMftSheet(bool isAlert)
        {

            try
            {
                // Commits the cell being edited so its value reaches the bound list before
                // validation and the cast below read it.
                this.dgvDetail.EndEdit();
                //字段验证
                if (!MasterDataValiad()) return false;
                // The detail and branch checks follow the header check, and the first failure
                // stops the save.
                if (!DetailDataValiad()) return false;
                if (!CheckYLBranch()) return false;

                // Copies header control values into _sheetData before the details are replaced and
                // the total is computed.
                AutoModelBinding(this._sheetData);

                // GetErrorMSG collects error texts from the grid rows; any entry blocks the save,
                // and all of them are shown together in one message box.
                List<string> lstRes = GetErrorMSG(this.dgvDetail);
                if (lstRes.Count > 0)
                {
                    StringBuilder s1 = new StringBuilder();
                    lstRes.ForEach(s =>
                    {
                        s1.Append(s);
                    });
                    MsgBox.Show(s1.ToString());
                    return false;
                }

                // A false result from AlertWarnToSave, which receives isAlert, cancels the save
                // before anything is written.
                if (!AlertWarnToSave(isAlert)) return false;


                // The grid is expected to be bound to a list of SheetDetailEditModel_ME; the as
                // cast gives null for any other source type.
                IList<SheetDetailEditModel_ME> lstSheetDetail = this.dgvDetail.DataSource as IList<SheetDetailEditModel_ME>;
                // A sheet in the Check state is never saved, even after the warning prompt passed.
                if (this._sheetState == SheetState.Check) return false;

                int acount = _sheetData.Details.Count;

                // Replaces the details with converted copies of the grid rows, so rows removed
                // from the grid also drop out of the saved sheet.
                _sheetData.Details = lstSheetDetail.Cast<SheetDetailEditModel_ME, t_ms_sheet_detail>();
                if (_sheetData.Details.Count <= 0)
                {
                    MsgBox.Show("单据明细至少输入一笔数据！");
                    return false;
                }
                // The sheet amount is the sum of the line amounts, with an empty Sub_amt counted
                // as 0; lines of 12.50, empty and 7.50 give 20.00.
                decimal sheetMoney=0;
                _sheetData.Details.ToList().ForEach(q => {
                    sheetMoney += q.Sub_amt??0;
                });
                _sheetData.Sheet_amt =sheetMoney;
                // An empty _sheetNo marks a sheet that was never saved: it gets a new number and
                // is inserted; otherwise the stored row is checked and then updated.
                if (string.IsNullOrEmpty(this._sheetNo))
                {

                    this._baseSheetBll = new IMCheckMasterBll();
                    // The number is requested by transaction code, entity type name and current
                    // branch, then stamped on the master and every detail line so they stay
                    // linked.
                    string sheetNo = this._baseSheetBll.GetSheetNo(this._transNo.ToString(), _sheetData.GetType().Name, GVar.BranchNo);
                    _sheetData.sheet_no = sheetNo;
                    _sheetData.Details.ToList().ForEach(q => q.sheet_no = sheetNo);

                    // New sheets start unapproved; tlMain_Approve later sets the flag to "1".
                    this._sheetData.Approve_flag = "0";

                    switch (this._transNo)
                    {
                        case SheetTransNo.MB:
                        case SheetTransNo.RE:
                            // 现烤入库 and 领料退回 are stored with "-" and the other production
                            // kinds (领料出库, 现烤退回, 裱花入库) with "+"; other transaction kinds
                            // keep whatever Db_no already holds.
                            this._sheetData.Db_no = "-";
                            break;
                        case SheetTransNo.ME:
                        case SheetTransNo.MK:
                        case SheetTransNo.MC:
                            this._sheetData.Db_no = "+";
                            break;
                        default:
                            break;
                    }

                    // Trans_no and an Order_status of "0" are set only on insert; an update keeps
                    // whatever _sheetData already holds.
                    this._sheetData.Trans_no= this._transNo.ToString();
                    this._sheetData.Order_status = "0";




                    this._sheetRepository.Insert(this._sheetData);
                }
                else
                {

                    // Re-reads the stored sheet so that one approved elsewhere since it was opened
                    // is caught before it is overwritten; the form is then reset and the save
                    // refused.
                    var oldData = this._sheetRepository.GetById(this._sheetNo);
                    if (oldData != null && oldData.Approve_flag.Equals("1"))
                    {
                        this.InitSheet();
                        MsgBox.Show(string.Format("单据[{0}]已审核！请检查！", this._sheetNo));
                        this._isChange = false;
                        return false;
                    }

                    this._sheetRepository.Update(_sheetData);
                }

                // After an insert this copies the new number, so a later save from the same form
                // takes the update path.
                this._sheetNo = this._sheetData.sheet_no;
                this._isChange = false;

                return true;
            }
            catch (Exception ex)
            {
                // Any exception during validation, numbering or storage is logged and reported in
                // general terms, and false tells the caller to skip its success steps.
                Logger.Instance.Error(ex);

                MsgBox.Show("保存失败!");
                return false;
            }
        }

        #region 保存，审核，删除，过滤，打印，扫描

        /// <summary>
        /// Save toolbar handler. Production kinds are handed to SaveMftSheet and return early;
        /// every other kind runs the path below through _baseSheetBll and IEntity objects.
        /// </summary>
        protected virtual void tlMain_SaveData(object sender, EventArgs e)
        {

            // Moving focus to the grid ends pending edits in header controls before their values
            // are read.
            this.dgvDetail.Focus();
            if (_transNo == SheetTransNo.ME ||
               _transNo == SheetTransNo.MB || _transNo == SheetTransNo.MC ||
               _transNo == SheetTransNo.RE || _transNo == SheetTransNo.MK
                )
            {
                if (this.SaveMftSheet(true))
                {
                    MsgBox.Show("保存成功!");
                    this.InitSheet();


                    // Approval is offered only when the menu grants approval and system parameter
                    // Prompt_approve in group "000" (default "1") equals "1".
                    if (MenuModel.GrantApprove && GCommonBll.GetSysParm("000", "Prompt_approve", "1") == "1") //参数控制是否提示审核
                    {
                        this._Msg = "  当前单据保存成功！是否现在审核[" + this.Text + "]？ \r\n  " +
                                      "\r\n  选择<是>--当前单据将立即生效;  " +
                                        "\r\n  选择<否>--当前单据数据单不生效，直至您审核才生效！ " +
                                          "\r\n  \r\n  下次打开未审核单据，您可以进行审核！";
                        if (MsgBox.ShowYesNo(this._Msg) == DialogResult.Yes)
                        {
                            // A null sender tells tlMain_Approve that the user already agreed
                            // here, so it does not ask a second time.
                            this.tlMain_Approve(null, e);
                        }

                    }


                }

                // The refresh event fires whether or not the save succeeded, so a parent list
                // reloads in both cases.
                if (OnRefreshRequired != null)
                    OnRefreshRequired(this, new EventArgs());


                return;
            }



            this.AcceptChanges();

            //修改状态下判断单据是否已处理
            if (this._sheetState != SheetState.Insert && this._transNo != SheetTransNo.启用 && this._transNo != SheetTransNo.期初调整单)
            {
                // For an existing sheet, except the 启用 and 期初调整单 kinds, the stored row must still
                // exist; null means it was deleted or processed elsewhere.
                IEntity entityNew = this._baseSheetBll.GetEntity(this._sheetNo.Trim());
                if (entityNew == null)
                {
                    MsgBox.Show("该单据不存在或已被处理，请刷新确认！");
                    return;
                }
            }

            #region 检查录入数据

            // The detail table must hold at least one row; the same check runs again after
            // validation, there also guarding against a null source.
            if (this.dgvDetail.DtSource.Rows.Count <= 0)
            {
                MsgBox.Show("单据明细至少输入一笔数据！");
                return;
            }

            if (this._sheetState == SheetState.Check)    //已审核单据不能再被修改
            {
                return;
            }

            if (this._sheetState == SheetState.Modify)
            {
                // In the Modify state IsApprove asks the business layer whether the sheet is
                // already approved; if so the form is reset to show the stored state.
                if (this._baseSheetBll.IsApprove(this._domainModel))    //已审核单据不能再被修改
                {
                    MsgBox.Show(string.Format("单据[{0}]已审核！请检查！", this._sheetNo));
                    this.InitSheet();            //重新初始化界面
                    return;
                }
            }

            if (!MasterDataValiad())
                return;

            if (!CheckItemNO_QtyVisible())
                return;

            if (!DetailDataValiad())
                return;


            if (this.dgvDetail.DtSource == null || this.dgvDetail.DtSource.Rows.Count <= 0)
            {
                MsgBox.Show("单据明细至少输入一笔数据！");
                return;
            }
            #endregion

            IEntity masterEntity = GetMasterEntityData();
            // A null master is treated as a program error and thrown rather than shown to the
            // user.
            if (masterEntity == null)
                throw new ArgumentNullException("masterEntity不能为空!");

            List<IEntity> detailEntity = GetDetailEntityData(masterEntity);
            // GetDetailEntityData builds details against the master; an empty result means no
            // usable detail rows were selected.
            if (detailEntity == null || detailEntity.Count < 1)
            {
                MsgBox.ShowError("保存失败，必须选择明细数据！");
                return;
            }
            try
            {
                if (this._sheetState == SheetState.Insert) //新增单据
                {
                    // On insert the number is fetched first, and an empty number aborts the save
                    // before anything is written.
                    string sheetNo = this._baseSheetBll.GetSheetNo(this._transNo.ToString(), masterEntity.GetType().Name, GVar.BranchNo);                     //获取单号
                    if (string.IsNullOrEmpty(sheetNo))
                    {
                        MsgBox.ShowError("单号获取失败！");


                        return;
                    }
                    GCommonBll.SetEntityFieldValue(masterEntity, "sheet_no", sheetNo);
                    // Details are rebuilt after sheet_no is set on the master so that each detail
                    // entity carries the new number.
                    detailEntity = GetDetailEntityData(masterEntity);
                    this._baseSheetBll.InsertSheet(masterEntity, detailEntity); //插入单据
                    this._sheetNo = sheetNo;
                }
                else
                {
                    detailEntity = GetDetailEntityData(masterEntity);
                    this._baseSheetBll.UpdateSheet(masterEntity, detailEntity); ; //修改单据
                }

                //订货盘点的保存逻辑
                if (!string.IsNullOrEmpty(_pdj_sheet) && !string.IsNullOrEmpty(_sheetNo))
                {
                    IMPdjinBll bll = new IMPdjinBll();
                    // The order-count record named by _pdj_sheet is updated with the value 1 and
                    // this sheet's number.
                    bll.Update_t_im_pdjin(_pdj_sheet, 1, _sheetNo);
                    _pdj_sheet = string.Empty; //保存完成后清空这个变量
                }
                MsgBox.Show("保存成功!");
            }
            catch (Exception ex)
            {
                // A failure shows the exception text and returns before logging and the reset, so
                // the form keeps the user's input.
                MsgBox.ShowError("保存失败！" + ex.Message);

                return;
            }

            //写单据日志
            if (this._sheetState == SheetState.Insert)
                GLogger.WriteDBLog(this.Text.ToString(), "新增单据：" + _sheetNo);
            else
                GLogger.WriteDBLog(this.Text.ToString(), "修改单据：" + _sheetNo);


            // Resets the form after a successful save and clears the change flag so that a
            // following approval does not ask to save again.
            this.InitSheet();
            this._isChange = false;

            #region 若启用智能提示审核参数，保存后提示是否要审核

            // 启用智能提示审核参数，保存后提示是否要审核
            if (MenuModel.GrantApprove && GCommonBll.GetSysParm("000", "Prompt_approve", "1") == "1") //参数控制是否提示审核
            {
                this._Msg = "  当前单据保存成功！是否现在审核[" + this.Text + "]？ \r\n  " +
                                  "\r\n  选择<是>--当前单据将立即生效;  " +
                                    "\r\n  选择<否>--当前单据数据单不生效，直至您审核才生效！ " +
                                      "\r\n  \r\n  下次打开未审核单据，您可以进行审核！";
                if (MsgBox.ShowYesNo(this._Msg) == DialogResult.Yes)
                {
                    this.tlMain_Approve(null, e);
                }

            }
            #endregion
        }

        /// <summary>
        /// Approve handler; a null sender means the call came from a save prompt and skips the
        /// confirmation question. Production kinds set the flag directly through the repository,
        /// and other kinds go through _baseSheetBll.Approve, only in the Modify state.
        /// </summary>
        protected virtual void tlMain_Approve(object sender, EventArgs e)
        {
            this.dgvDetail.Focus();
            /*************************出库单对应出库单 入库单对应入库单的数据对象**********/
            if (_transNo == SheetTransNo.ME ||
               _transNo == SheetTransNo.MB || _transNo == SheetTransNo.MC ||
               _transNo == SheetTransNo.RE || _transNo == SheetTransNo.MK
                )
            {
                try
                {
                    // Unsaved edits are never approved: the user may save first, and in either
                    // case this call ends; the save itself may then offer approval.
                    if (_isChange)
                    {
                        if (MsgBox.ShowYesNo("存在修改数据，是否保存后再审核？") == DialogResult.Yes)
                        {
                            this.tlMain_SaveData(sender, e);
                        }
                        return;
                    }
                    if (sender != null)
                    {
                        if (MsgBox.ShowYesNo("是否需要审核？") == DialogResult.No)
                        {
                            return;
                        }
                    }
                    // Reloads the sheet by number so approval works on stored data rather than the
                    // grid; SingleOrDefault gives null when no row matches.
                    var rs = _sheetRepository.Table.Where(sheet => sheet.sheet_no == this._sheetNo);
                    this._sheetData = rs.SingleOrDefault();
                    if (this._sheetData == null)
                    {
                        MsgBox.Show(string.Format("单据:{0}不存在,可能已被删除!", this._sheetNo));
                        return;
                    }

                    if (this._sheetData.Approve_flag.Equals("1"))
                    {
                        MsgBox.Show(string.Format("单据[{0}]已审核！请检查！", this._sheetNo));
                        return;
                    }
                    // BeforeApporve is a hook for derived forms; false cancels approval before any
                    // change is written.
                    bool execed = this.BeforeApporve(sender, e);
                    if (!execed) return;

                    EfRepository<t_bd_item_info> itemRepo = new EfRepository<t_bd_item_info>(EvmetorObjectContext.Instance);


                    var itemNo = this._sheetData.Details.Select(d => d.item_no).ToArray();//这是商品编码数组
                    // Loads the item records for all item numbers on the sheet in one query, so
                    // discontinued items can be found.
                    var itemInfos = itemRepo.Table.Where(item => itemNo.Contains(item.item_no)).ToList();//根据编码数组获到商品基本信息
                    // Items with status "2" block approval; their numbers are listed one per line,
                    // so items A1 and B2 appear as "A1\r\nB2".
                    var errs2 = itemInfos.Where(d => d.status.Equals("2")).Select(d => d.item_no).ToArray();

                    if (errs2.Length > 0)
                    {
                        MsgBox.Show(string.Format("审核失败!本单据存在以下淘汰的商品:\r\n{0}.", errs2.Aggregate((s1, s2) =>
                        {
                            return s1 + "\r\n" + s2;
                        })
                        ));
                        return;
                    }

                    // Approval sets the flag to "1" and records the current operator and time, all
                    // stored in one update.
                    this._sheetData.Approve_flag = "1";
                    this._sheetData.Confirm_man = Global.GOper.OperId;
                    this._sheetData.Work_date = DateTime.Now;
                    this._sheetRepository.Update(this._sheetData);
                    MsgBox.Show("审核成功！");
                    if (OnRefreshRequired != null)
                        OnRefreshRequired(this, new EventArgs());
                    this.InitSheet();
                }
                catch (Exception ex)
                {
                    Logger.Instance.Error(ex);
                    MsgBox.Show("审核失败！");
                }
                // The production path always returns here, so the generic approval below never
                // runs for these kinds.
                return;
            }
            /*************************出库单对应出库单 入库单对应入库单的数据对象**********/

            if (this._sheetState != SheetState.Modify)
                return;

            this.AcceptChanges();

            if (this._transNo != SheetTransNo.启用 && this._transNo != SheetTransNo.期初调整单)
            {
                // As in saving, the stored sheet must still exist, except for the 启用 and 期初调整单
                // kinds.
                IEntity entityNew = this._baseSheetBll.GetEntity(this._sheetNo.Trim());
                if (entityNew == null)
                {
                    MsgBox.Show("该单据不存在或已被处理，请刷新确认！");
                    return;
                }
            }



            if (!MasterDataValiad())
                return;
            if (!CheckItemNO_QtyVisible())
                return;
            if (!DetailDataValiad())
                return;

            // The hook runs after validation but before the change check, so a derived form sees
            // validated data.
            bool exced = this.BeforeApporve(sender, e);

            if (!exced) return;
            IEntity masterEntity = GetMasterEntityData();
            if (masterEntity == null)
                throw new ArgumentNullException("masterEntity不能为空!");

            List<IEntity> detailEntity = GetDetailEntityData(masterEntity);
            if (detailEntity == null || detailEntity.Count < 1)
            {
                MsgBox.ShowError("审核失败，必须选择明细数据！");
                return;
            }

            // Fewer detail entities than grid rows means some rows were not turned into entities;
            // this counts as an unsaved change and leads to the save prompt.
            if (detailEntity.Count < this.dgvDetail.DtSource.Rows.Count)
            {
                this._isChange = true;
            }

            if (this._isChange)
            {
                if (MsgBox.ShowYesNo("存在修改数据，是否保存后再审核？") == DialogResult.Yes)
                {
                    this.tlMain_SaveData(sender, e);
                }
                return;
            }

            if (sender != null)
            {
                if (MsgBox.ShowYesNo("是否需要审核？") == DialogResult.No)
                {
                    return;
                }
            }

            // IsApprove and Approve read _domainModel, so the number and current operator are set
            // on it first.
            GCommonBll.SetEntityFieldValue(this._domainModel, "sheet_no", this._sheetNo);
            GCommonBll.SetEntityFieldValue(this._domainModel, "confirm_man", Global.GOper.OperId);
            // For a sheet that is already approved only a message is shown; the 盘点单 follow-up and
            // the reset below still run.
            if (this._baseSheetBll.IsApprove(this._domainModel))
            {
                MsgBox.Show(string.Format("单据[{0}]已审核！请检查！", this._sheetNo));
            }
            else
            {
                if (this._baseSheetBll.Approve(this._domainModel))
                {
                    GLogger.WriteDBLog(this.Text.ToString(), "审核单据：" + _sheetNo);
                    MsgBox.Show("审核成功！");
                }
                else
                {
                    MsgBox.ShowError("审核失败！");
                }
            }

            if (this._transNo == SheetTransNo.盘点单)
            {
                // For the 盘点单 kind the numbers of the generated difference sheets come back as one
                // string with trailing commas trimmed before display, so "D1,D2," shows as
                // "D1,D2".
                string differenceSheets = GCommonBll.GetSheetMMNo(this._sheetNo);
                if (!string.IsNullOrEmpty(differenceSheets))
                {
                    MsgBox.Show(string.Format("生成的差异单单号为：{0}", differenceSheets.TrimEnd(new char[] { ',' })));
                }
            }
            this.InitSheet();
        }
        /// <summary>
        /// Overridable check run before approval; the base version always allows it.
        /// </summary>
        protected virtual bool BeforeApporve(object sender, EventArgs e)
        {
            return true;
        }

        /// <summary>
        /// Delete handler. Production kinds delete the stored sheet through the repository unless
        /// it is approved; other kinds use DeleteSheet and then reset any linked order-count
        /// record.
        /// </summary>
        protected virtual void tlMain_DelSheet(object sender, EventArgs e)
        {
            /*************************出库单对应出库单 入库单对应入库单的数据对象**********/
            if (_transNo == SheetTransNo.ME ||
                _transNo == SheetTransNo.MB || _transNo == SheetTransNo.MC ||
                _transNo == SheetTransNo.RE || _transNo == SheetTransNo.MK)
            {
                try
                {
                    // With no number the sheet was never saved, so there is nothing to delete.
                    if (string.IsNullOrWhiteSpace(this._sheetNo))
                        return;
                    if (MsgBox.ShowYesNo("确认删除所选单据[" + this._sheetNo.Trim() + "]？") == DialogResult.Yes)
                    {
                        // Reads the stored row again so that the approval check uses current data.
                        var t_master = _sheetRepository.GetById(this._sheetNo);
                        if (t_master.Approve_flag.Equals("1"))
                        {//已审核的单子不允许删除
                            MsgBox.Show("该单据已审核，不能删除！");
                            return;
                        }
                        int count = t_master.Details.Count;

                        this._sheetRepository.Delete(t_master);
                        //删除成功触发父窗体刷新事件
                        if (OnRefreshRequired != null)
                            OnRefreshRequired(this, new EventArgs());

                        MsgBox.Show("单据删除成功！");
                        // Clearing _sheetNo before InitSheet makes the next save insert a new
                        // sheet.
                        this._sheetNo = string.Empty;
                        this.InitSheet();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Instance.Error(ex);
                    MsgBox.Show("单据删除失败！");
                }
                return;
            }
            /*************************出库单对应出库单 入库单对应入库单的数据对象**********/
            if (MsgBox.ShowYesNo("是否确认删除当前单据？") == DialogResult.Yes)
            {
                if (this._transNo != SheetTransNo.启用)
                {
                    // Only the 启用 kind skips this existence check, whereas save and approve also
                    // skip 期初调整单.
                    IEntity entityNew = this._baseSheetBll.GetEntity(this._sheetNo.Trim());
                    if (entityNew == null)
                    {
                        MsgBox.Show("该单据不存在或已被处理，请刷新确认！");
                        return;
                    }
                }

                // IsApprove and DeleteSheet read the number from _domainModel, so it is set first.
                GCommonBll.SetEntityFieldValue(this._domainModel, "sheet_no", this._sheetNo);
                if (this._baseSheetBll.IsApprove(this._domainModel))
                {
                    MsgBox.Show(string.Format("单据[{0}]已审核！请检查！", this._sheetNo));
                    this.InitSheet();           //重新初始化界面
                    return;
                }

                if (this._baseSheetBll.DeleteSheet(this._domainModel)) //删除单据
                {
                    //若为订货盘点单 还需将对应的订货单的状态还原
                    IMPdjinBll pdjinBll = new IMPdjinBll();
                    // After deletion the order-count record linked to this sheet is updated with
                    // an empty sheet and the value 0, the opposite of the 1 written on save; this
                    // runs for every non-production kind.
                    pdjinBll.Update_t_im_pdjin(string.Empty, 0, this._sheetNo);

                    GLogger.WriteDBLog(this.Text.ToString(), "删除单据：" + _sheetNo);
                    MsgBox.Show("单据[" + SIString.TryStr(this._sheetNo).Trim() + "]删除成功！");
                    this.InitSheet();
                }
                else
                {
                    MsgBox.Show("单据[" + SIString.TryStr(this._sheetNo).Trim() + "]删除失败！");
                }
            }
        }





        #region 打印
        /// <summary>
        /// Walks the control tree depth first, starting with ctl itself, and adds each control that
        /// implements IBindingControl to lst; printing passes the form so that all bound controls
        /// are collected.
        /// </summary>
        protected void GetAllBindingControls(Control ctl, IList<IBindingControl> lst)
        {
            if (lst == null)
                lst = new List<IBindingControl>();
            bool isAssign = typeof(IBindingControl).IsAssignableFrom(ctl.GetType());
            if (isAssign)
            {
                IBindingControl bdc = ctl as IBindingControl;
                if (bdc != null)
                    lst.Add(bdc);
            }
            if (ctl.Controls.Count > 0)
            {
                foreach (Control item in ctl.Controls)
                {
                    this.GetAllBindingControls(item, lst);
                }
            }
        }


        protected virtual void tlMain_Print(object sender, EventArgs e)
        {
            // Printing is handled here only for the production kinds; other kinds print nothing
            // unless a derived form overrides this method.
            if (_transNo == SheetTransNo.ME ||
                _transNo == SheetTransNo.MB || _transNo == SheetTransNo.MC ||
                _transNo == SheetTransNo.RE || _transNo == SheetTransNo.MK)
            {
                List<IBindingControl> ls = new List<IBindingControl>();
                this.GetAllBindingControls(this, ls);
                // Hands the kind, the number, the grid columns and the collected bound controls to
                // the print routine.
                PrintSheet2.PrintSheetForMft(this._transNo, this._sheetNo, this.dgvDetail.ListColumn, ls);
            }
        }

        #endregion



        /// <summary>
        /// Lines a derived form adds to a receipt; an empty list means nothing is printed.
        /// </summary>
        protected virtual List<PrintString> GetPosPrintList()
        {
            return new List<PrintString>();
        }

        protected virtual void tlMain_PosPrint(object sender, EventArgs e)
        {
            // An unsaved sheet cannot be printed as a receipt except for the 供应商发货单 kind; an empty
            // grid, a failed printer init or an empty form list also end without printing.
            if (this._sheetState == SheetState.Insert && this._transNo != SheetTransNo.供应商发货单)
            {
                MsgBox.Show("必须在保存或审核状态才能使用小票打印功能！");
                return;
            }

            if (this.dgvDetail.IsEmpty())
                return;

            if (!GPrinter.Init(true))
                return;
            // The receipt starts with the printer's title lines, followed by the form's own lines.
            List<PrintString> lstPrintStr = GPrinter.GetPosTitle();
            List<PrintString> lstPrintForm = this.GetPosPrintList();
            if (lstPrintForm == null || lstPrintForm.Count == 0)
                return;
            foreach (var item in lstPrintForm)
            {
                lstPrintStr.Add(item);
            }


            // For one named printer, four extra blank lines are appended after the content.
            if (GPrinter.PrinterName == "寺冈DIGI-RM5800")
            {
                for (int i = 0; i < 4; i++)
                {
                    lstPrintStr.Add(new PrintString(" " + "\n"));
                }
            }

            GPrinter.PrintStrings(lstPrintStr);

        }

        #endregion


        /// <summary>
        /// Finds the first grid row whose item_no cell matches the scanned number. When found,
        /// ItemQty becomes that row's real_qty plus the scan, so 3 on the row plus a scan of 2
        /// gives 5. Otherwise FindRow stays null and ItemQty is just the scanned quantity.
        /// </summary>
        protected virtual ScanModel FindCurrentRow(string item_no, decimal item_qty)
        {
            ScanModel scanModel = new ScanModel();
            scanModel.ItemNoColName = "item_no";
            scanModel.ItemNo = item_no;
            scanModel.QtyColName = "real_qty";
            scanModel.ItemQty = item_qty;
            foreach (DataGridViewRow dataGridViewRow in this.dgvDetail.Rows)
            {
                if (SIString.TryStr(dataGridViewRow.Cells[scanModel.ItemNoColName].Value) == scanModel.ItemNo)
                {
                    scanModel.FindRow = dataGridViewRow;
                    scanModel.ItemQty = SIString.TryDec(dataGridViewRow.Cells[scanModel.QtyColName].Value) + scanModel.ItemQty;
                    break;
                }
            }
            return scanModel;
        }

        protected virtual void tlDetailList_Scan(object sender, EventArgs e)
        {
            // Scanning is refused on an approved sheet; the scan window is modeless and reports
            // each scan through ScanEevent.
            if (this._sheetState == SheetState.Check)
            {
                MsgBox.Show("审核状态下不能使用扫描功能！");
                return;
            }
            if (!CheckItemNO_QtyVisible())
                return;

            FrmItemScan _frmScan = new FrmItemScan();
            _frmScan.ScanEevent += new FrmItemScan.ScanEeventHandler(_frmScan_ScanEevent);

            _frmScan.Show(this);
        }

        /// <summary>
        /// Handles one scan: parses the code, then either raises the quantity on the matching row
        /// or fills a row with item and quantity; a failed parse shows the parser's message.
        /// </summary>
        protected virtual void _frmScan_ScanEevent(string item_no, decimal item_qty)
        {
            //解析条形码
            string _item_no = String.Empty;
            decimal _weight = 0;
            decimal _price = 0;
            bool weightCodeFlag = false;
            string nullMsg = string.Empty;
            ParseBarcodes2 parseBarcodes2 = new ParseBarcodes2();
            bool flag = parseBarcodes2.ParseBarcode2(item_no, ref weightCodeFlag, ref _item_no, ref _weight, ref _price, ref nullMsg);//解析条码
            if (!flag)
            {
                MsgBox.Show(nullMsg);
                return;
            }

            // For weight codes the parsed item number and weight replace the raw code and the
            // scanned quantity; _price is not used.
            if (weightCodeFlag)
            {
                item_no = _item_no;
                item_qty = _weight;
            }
            ScanModel scanModel = FindCurrentRow(item_no, item_qty);

            DataGridViewRow dgvRow = null;

            if (scanModel.FindRow == null) //未找到
            {
                #region 没有找到
                // A row is added only when the last row already has an item number, in the data
                // table or the grid cell, so an empty last row is reused.
                if (this.dgvDetail.Rows.Count > 0)
                {
                    //拿最后一行做判断

                    if ((this.dgvDetail.DtSource != null
                        && this.dgvDetail.DtSource.Rows[this.dgvDetail.Rows.Count - 1][scanModel.ItemNoColName].ToString() != "") ||
                        !string.IsNullOrWhiteSpace(SIString.TryStr(this.dgvDetail.Rows[this.dgvDetail.Rows.Count - 1].Cells[scanModel.ItemNoColName].Value)))
                    {
                        //不为空新增一行
                        this.dgvDetail.AddNewRow(true);
                    }
                    else
                    {
                        //为空不处理
                    }
                }
                else
                {
                    //新增一行
                    this.dgvDetail.AddNewRow(true);
                }


                try
                {
                    // The last grid row becomes the target; any error while reading it ends the
                    // handler silently.
                    dgvRow = this.dgvDetail.Rows[this.dgvDetail.RowCount - 1];
                }
                catch (Exception)
                {
                    return;
                }


                #region 赋值头

                // Each value is written between BeginEdit and EndEdit on the current cell so that
                // the grid's own edit handling runs as if the value were typed.
                this.dgvDetail.CurrentCell = dgvRow.Cells[scanModel.ItemNoColName];
                this.dgvDetail.BeginEdit(true);
                dgvRow.Cells[scanModel.ItemNoColName].Value = scanModel.ItemNo;
                this.dgvDetail.EndEdit();
                if (dgvRow == null || dgvRow.Index < 0)
                {
                    return;
                }
                // An empty item cell after the edit means the item was not accepted, so no
                // quantity is written.
                if (SIString.TryStr(dgvRow.Cells[scanModel.ItemNoColName].Value) == string.Empty)
                {
                    return;
                }

                this.dgvDetail.CurrentCell = dgvRow.Cells[scanModel.QtyColName];
                this.dgvDetail.BeginEdit(true);
                dgvRow.Cells[scanModel.QtyColName].Value = scanModel.ItemQty;
                this.dgvDetail.EndEdit();


                #endregion

                #endregion
            }
            else
            {
                #region 找到
                // For a matching row only the quantity is replaced, with the total from
                // FindCurrentRow.
                this.dgvDetail.BeginEdit(true);
                dgvRow = scanModel.FindRow;

                this.dgvDetail.CurrentCell = dgvRow.Cells[scanModel.QtyColName];
                this.dgvDetail.BeginEdit(true);
                dgvRow.Cells[scanModel.QtyColName].Value = scanModel.ItemQty;
                this.dgvDetail.EndEdit();


                #endregion
            }
        }
    }
}
