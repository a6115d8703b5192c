/*
 * Business-layer classes for individual tables, each a thin wrapper around a DAL object it creates
 * for itself. OOSheetMasterBll and IMCheckMasterBll plug a DAL into the BaseSheetBll sheet
 * workflow, while the IBaseBll implementations forward Exists, Insert, Update, Delete and both
 * Select overloads to their own DAL, turning the DAL's affected-row counts into bool results. Most
 * DataRowToIEntity methods copy named DataRow columns into a model through SIString conversions.
 * For IMCheckMasterBll, which is both a sheet BLL and an IBaseBll, that mapping is what the
 * inherited GetEntity uses. Several classes add pass-through queries such as gift lists, POS
 * settlement categories, mailbox messages or column layouts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EVMETOR.FOOD.DAL;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;
namespace EVMETOR.FOOD.BLL
{
    /// <summary>
    /// 单据成本盘点业务
    /// </summary>
    public class OOSheetMasterBll:BaseSheetBll
    {
        /// <summary>
        /// Only assigns the DAL; OOSheetMasterBll adds nothing else, so all its behaviour is
        /// BaseSheetBll's, run against an OOSheetMasterDal.
        /// </summary>
        public OOSheetMasterBll()
        {
            CommDal = new OOSheetMasterDal();
        }
    }

    /// <summary>
    /// 单据类型业务
    /// </summary>
    public  class SYSSheetNoBll : IBaseBll
    {
        #region IBaseBll 成员

        /// <summary>
        /// Created per BLL instance by the field initializer, so each SYSSheetNoBll has its own DAL
        /// object.
        /// </summary>
        SYSSheetNoDal _dal = new SYSSheetNoDal();

        public bool Exists(IEntity entity)
        {
            // Exists already returns bool from the DAL, so it needs no count conversion, unlike
            // the three write methods below.
            return _dal.Exists(entity);
        }
        public bool Insert(IEntity entity)
        {
            // The DAL returns a count, and at least one affected row gives true: a count of 1
            // gives true, while 0 or a negative value gives false.
            return _dal.Insert(entity) > 0;
        }

        public bool Update(IEntity entity)
        {
            // A DAL count of 0 returns false here; exceptions from the DAL are not caught in this
            // class and reach the caller.
            return _dal.Update(entity) > 0;
        }


        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0;
        }


        public System.Data.DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }

        public System.Data.DataTable Select()
        {
            return _dal.Select();
        }

        public IEntity DataRowToIEntity(DataRow row)
        {
            // Each indexed column must exist in the row's table, or DataRow throws
            // ArgumentException. sheet_value, up_rate and dn_rate become decimals, print_num an
            // int, and the rest strings.
            t_sys_sheet_no model = new t_sys_sheet_no();
            model.sheet_id = SIString.TryStr(row["sheet_id"]);
            model.trans_type = SIString.TryStr(row["trans_type"]);
            model.sheet_name = SIString.TryStr(row["sheet_name"]);
            model.in_flag = SIString.TryStr(row["in_flag"]);
            model.sheet_value = SIString.TryDec(row["sheet_value"]);
            model.sheet_type = SIString.TryStr(row["sheet_type"]);
            model.sheet_flag = SIString.TryStr(row["sheet_flag"]);
            model.dw_code = SIString.TryStr(row["dw_code"]);
            model.approve_flag = SIString.TryStr(row["approve_flag"]);
            model.w_code = SIString.TryStr(row["w_code"]);
            model.parm = SIString.TryStr(row["parm"]);
            model.master_dwo = SIString.TryStr(row["master_dwo"]);
            model.detail_dwo = SIString.TryStr(row["detail_dwo"]);
            model.current_temp = SIString.TryStr(row["current_temp"]);
            model.default_price1 = SIString.TryStr(row["default_price1"]);
            model.default_price2 = SIString.TryStr(row["default_price2"]);
            model.modify_price = SIString.TryStr(row["modify_price"]);
            model.up_rate = SIString.TryDec(row["up_rate"]);
            model.dn_rate = SIString.TryDec(row["dn_rate"]);
            model.print_num = SIString.TryInt(row["print_num"]);
            model.change_cost = SIString.TryStr(row["change_cost"]);
            return model;
        }

        #endregion
    }

    /// <summary>
    /// 操作员日志业务
    /// </summary>
    public  class SYSOperatorLogBll : IBaseBll
    {
        #region IBaseBll 成员

        SYSOperatorLogDal _dal = new SYSOperatorLogDal();

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }
        public bool Insert(IEntity entity)
        {
            return _dal.Insert(entity) > 0;
        }

        public bool Update(IEntity entity)
        {
            return _dal.Update(entity) > 0;
        }


        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0;
        }


        public System.Data.DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }

        public System.Data.DataTable Select()
        {
            return _dal.Select();
        }

        public IEntity DataRowToIEntity(DataRow row)
        {
            // flow_id is read as a decimal and the other five columns as strings; all six columns
            // must be present in the row's table.
            t_sys_operator_log model = new t_sys_operator_log();
            model.flow_id = SIString.TryDec(row["flow_id"]);
            model.computer_name = SIString.TryStr(row["computer_name"]);
            model.trans_no = SIString.TryStr(row["trans_no"]);
            model.description = SIString.TryStr(row["description"]);
            model.memo = SIString.TryStr(row["memo"]);
            model.branch_no = SIString.TryStr(row["branch_no"]);
            return model;
        }

        #endregion
    }

    /// <summary>
    /// 详细单据库存操作业务
    /// </summary>
    public  class IMSheetDetailBll : IBaseBll
    {
        #region IBaseBll 成员

        /// <summary>
        /// Each IMSheetDetailBll creates its own IMSheetDetailDal, and this field is never shared
        /// between BLL instances.
        /// </summary>
        IMSheetDetailDal _dal = new IMSheetDetailDal();

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }
        public bool Insert(IEntity entity)
        {
            return _dal.Insert(entity) > 0;
        }

        public bool Update(IEntity entity)
        {
            return _dal.Update(entity) > 0;
        }


        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0;
        }


        public System.Data.DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }

        public System.Data.DataTable Select()
        {
            return _dal.Select();
        }

        public IEntity DataRowToIEntity(DataRow row)
        {
            // Quantity, price, amount and tax columns are read as decimals and sheet_no, item_no
            // and memo as strings; product_date is handled below.
            t_im_sheet_detail model = new t_im_sheet_detail();
            model.flow_id = SIString.TryDec(row["flow_id"]);
            model.sheet_no = SIString.TryStr(row["sheet_no"]);
            model.item_no = SIString.TryStr(row["item_no"]);
            model.order_qty = SIString.TryDec(row["order_qty"]);
            model.real_qty = SIString.TryDec(row["real_qty"]);
            model.large_qty = SIString.TryDec(row["large_qty"]);
            model.orgi_price = SIString.TryDec(row["orgi_price"]);
            model.valid_price = SIString.TryDec(row["valid_price"]);
            model.sub_amt = SIString.TryDec(row["sub_amt"]);
            model.tax = SIString.TryDec(row["tax"]);
            model.sale_price = SIString.TryDec(row["sale_price"]);
            model.memo = SIString.TryStr(row["memo"]);
            // A null or unparseable product_date leaves the date empty (null).
            model.product_date = SIString.TryDateTime(row["product_date"]);
            return model;
        }

        #endregion
    }

    /// <summary>
    /// 盘点主表业务
    /// </summary>
    public class IMCheckMasterBll : BaseSheetBll, IBaseBll
    {
        /// <summary>
        /// This DAL instance serves the IBaseBll members and GetCheckRenbenorStock. CommDal below is a
        /// separate IMCheckMasterDal instance that serves the inherited sheet operations.
        /// </summary>
        IMCheckMasterDal _dal = new IMCheckMasterDal();
        /// <summary>
        /// The derived field initializer creates _dal before the base constructor runs; this body
        /// then fills the still-null CommDal with a second, separate DAL instance.
        /// </summary>
        public IMCheckMasterBll()
        {
            this.CommDal = new IMCheckMasterDal();
        }
        /// <summary>
        /// 获取盘点单据备份库存
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <param name="branch_no"></param>
        /// <param name="item_no"></param>
        /// <returns></returns>
        public decimal GetCheckRenbenorStock(string sheet_no, string branch_no, string item_no)
        {
            return _dal.GetCheckRenbenorStock(sheet_no, branch_no, item_no);
        }
        #region IBaseBll 成员

        

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }
        public bool Insert(IEntity entity)
        {
            // Inserts one table row through _dal, unlike the inherited InsertSheet, which passes
            // master and details together to CommDal.
            return _dal.Insert(entity) > 0;
        }

        public bool Update(IEntity entity)
        {
            return _dal.Update(entity) > 0;
        }


        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0;
        }


        public System.Data.DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }

        public System.Data.DataTable Select()
        {
            return _dal.Select();
        }

        public IEntity DataRowToIEntity(DataRow row)
        {
            // The inherited GetEntity calls this mapping through its IBaseBll cast, so
            // GetEntity(sheetNo) on this class returns a t_im_check_master. oper_date and
            // work_date are parsed as dates, sheet_amt as a decimal, print_num as an int, and the
            // column named meno is copied as it stands.
            t_im_check_master model = new t_im_check_master();
            model.sheet_no = SIString.TryStr(row["sheet_no"]);
            model.check_no = SIString.TryStr(row["check_no"]);
            model.trans_no = SIString.TryStr(row["trans_no"]);
            model.branch_no = SIString.TryStr(row["branch_no"]);
            model.oper_range = SIString.TryStr(row["oper_range"]);
            model.dup_process = SIString.TryStr(row["dup_process"]);
            model.oper_id = SIString.TryStr(row["oper_id"]);
            model.oper_date = SIString.TryDateTime(row["oper_date"]);
            model.confirm_man = SIString.TryStr(row["confirm_man"]);
            model.work_date = SIString.TryDateTime(row["work_date"]);
            model.approve_flag = SIString.TryStr(row["approve_flag"]);
            model.check_cls = SIString.TryStr(row["check_cls"]);
            model.meno = SIString.TryStr(row["meno"]);
            model.sheet_amt = SIString.TryDec(row["sheet_amt"]);
            model.branch_flag = SIString.TryStr(row["branch_flag"]);
            model.com_flag = SIString.TryStr(row["com_flag"]);
            model.print_num = SIString.TryInt(row["print_num"]);
            model.other1 = SIString.TryStr(row["other1"]);
            return model;
        }

        #endregion
    }

    /// <summary>
    /// 操作员赋权业务
    /// </summary>
    public  class SYSOperGrantBll : IBaseBll
    {
        #region IBaseBll 成员

        /// <summary>
        /// Unlike most wrappers here, this field is declared private explicitly; the access is the
        /// same either way, since class fields default to private.
        /// </summary>
        private SYSOperGrantDal _dal = new SYSOperGrantDal();

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }
        public bool Insert(IEntity entity)
        {
            return _dal.Insert(entity) > 0;
        }

        public bool Update(IEntity entity)
        {
            return _dal.Update(entity) > 0;
        }


        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0;
        }


        public System.Data.DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }

        public System.Data.DataTable Select()
        {
            return _dal.Select();
        }

        public IEntity DataRowToIEntity(DataRow row)
        {
            // All thirteen columns, grant0 through grant9 included, are copied as strings; none is
            // parsed into a flag or a number.
            t_sys_oper_grant model = new t_sys_oper_grant();
            model.oper_id = SIString.TryStr(row["oper_id"]);
            model.func_id = SIString.TryStr(row["func_id"]);
            model.grant0 = SIString.TryStr(row["grant0"]);
            model.grant1 = SIString.TryStr(row["grant1"]);
            model.grant2 = SIString.TryStr(row["grant2"]);
            model.grant3 = SIString.TryStr(row["grant3"]);
            model.grant4 = SIString.TryStr(row["grant4"]);
            model.grant5 = SIString.TryStr(row["grant5"]);
            model.grant6 = SIString.TryStr(row["grant6"]);
            model.grant7 = SIString.TryStr(row["grant7"]);
            model.grant8 = SIString.TryStr(row["grant8"]);
            model.grant9 = SIString.TryStr(row["grant9"]);
            model.other = SIString.TryStr(row["other"]);
            return model;
        }

        #endregion
    }

    /// <summary>
    /// 会员消费折扣业务
    /// </summary>
    public   class RMVipDiscountBll : IBaseBll
    {
        #region IBaseBll 成员

        /// <summary>
        /// Created along with the object; every member of this class forwards to it without further
        /// checks.
        /// </summary>
        RMVipDiscountDal _dal = new RMVipDiscountDal();

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }
        public bool Insert(IEntity entity)
        {
            return _dal.Insert(entity) > 0;
        }

        public bool Update(IEntity entity)
        {
            return _dal.Update(entity) > 0;
        }


        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0;
        }


        public System.Data.DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }

        public System.Data.DataTable Select()
        {
            return _dal.Select();
        }

        /// <summary>
        /// Only vip_type, ralvibex_num and ralvibex_disc are read. ralvibex_num and ralvibex_disc are converted to
        /// decimal.
        /// </summary>
        public IEntity DataRowToIEntity(DataRow row)
        {
            t_rm_vip_discount model = new t_rm_vip_discount();
            model.vip_type = SIString.TryStr(row["vip_type"]);
            model.ralvibex_num = SIString.TryDec(row["ralvibex_num"]);
            model.ralvibex_disc = SIString.TryDec(row["ralvibex_disc"]);
            return model;
        }

        #endregion
    }

    /// <summary>
    /// 商品条码业务
    /// </summary>

    public class BDItemBarcodeBll : IBaseBll
    {
        #region IBaseBll 成员

        /// <summary>
        /// Own DAL per instance; the IBaseBll members below forward to it in the same way as in the
        /// other wrappers.
        /// </summary>
        BDItemBarcodeDal _dal = new BDItemBarcodeDal();

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }
        public bool Insert(IEntity entity)
        {
            return _dal.Insert(entity) > 0;
        }

        public bool Update(IEntity entity)
        {
            return _dal.Update(entity) > 0;
        }


        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0;
        }


        public System.Data.DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }

        public System.Data.DataTable Select()
        {
            return _dal.Select();
        }

        public IEntity DataRowToIEntity(DataRow row)
        {
            t_bd_item_barcode model = new t_bd_item_barcode();
            return model;
        }

        #endregion
    }

    /// <summary>
    /// 会员赠品业务
    /// </summary>
    public class RMVipGoodBll : IBaseBll
    {
        #region IBaseBll 成员

        private RMVipGoodDal _dal = new RMVipGoodDal();

        /// <summary>
        /// The filter list goes straight to the DAL, and the BLL adds no conditions of its own.
        /// </summary>
        public DataTable GetBindData(ListParams QueryParamsEntity)
        {
            return _dal.GetBindData(QueryParamsEntity);
        }

        public void DeleteGift(string item_no, string branch_no, string vg_bdate, string vg_edate)
        {

            try
            {
                // Item, branch and both dates are passed as the strings received, and no date
                // parsing happens at this layer.
                _dal.DeleteGift(item_no, branch_no, vg_bdate, vg_edate);
            }
            catch (Exception e)
            {
                throw e;
            }
          
        }

        public void BatchSave(DataTable dt, string branch_no)
        {
            // Hands the whole table and the branch to the DAL in one call; how rows are written is
            // decided there.
            _dal.BatchSave(dt,branch_no);
        }
        /// <summary>
        /// 获取会员积分赠品
        /// </summary>
        /// <param name="ralvibexNum"></param>
        /// <returns></returns>
        public DataTable GetGiftList(decimal ralvibexNum,string branchNo)
        {
            // Both arguments pass through unchanged, and the result table comes directly from the
            // DAL.
            return _dal.GetGiftList(ralvibexNum,branchNo);
        }

        /// <summary>
        /// 该会员已领取该赠品数量
        /// </summary>
        /// <param name="vip_no">会员编号</param>
        /// <param name="branchNo">分店</param>
        /// <param name="item_no">商品编号</param>
        /// <param name="startData">周期开始日期</param>
        /// <param name="endData">周期结束日期</param>
        /// <returns></returns>
        public int GetGiftNum(string vip_no,string branchNo, string item_no,string startData,string endData)
        {
            // The period bounds are strings passed unchanged, and the returned count comes from
            // the DAL without adjustment.
            return _dal.GetGiftNum(vip_no ,branchNo,item_no ,startData,endData);
        }

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }
        public bool Insert(IEntity entity)
        {
            return _dal.Insert(entity) > 0;
        }

        public bool Update(IEntity entity)
        {
            return _dal.Update(entity) > 0;
        }


        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0;
        }


        public System.Data.DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }

        public System.Data.DataTable Select()
        {
            return _dal.Select();
        }

        public IEntity DataRowToIEntity(DataRow row)
        {
            t_rm_vip_good model = new t_rm_vip_good();
            model.vg_no = SIString.TryStr(row["vg_no"]);
            // vg_num and vg_limit_num are read as ints and vg_vip_num as a decimal.
            model.vg_num = SIString.TryInt(row["vg_num"]);
            model.vg_vip_num = SIString.TryDec(row["vg_vip_num"]);
            // Unlike the other date reads in this file, vg_bdate and vg_edate both pass
            // DateTime.Now as a second argument to TryDateTime. DateTime.Now is read separately
            // for each call, so the two values can differ slightly.
            model.vg_bdate = SIString.TryDateTime(row["vg_bdate"], DateTime.Now);
            model.vg_edate = SIString.TryDateTime(row["vg_edate"], DateTime.Now);
            model.vg_branch_no = SIString.TryStr(row["vg_branch_no"]);
            model.vg_limit_num = SIString.TryInt(row["vg_limit_num"]);
            return model;
        }

        #endregion
    }

    /// <summary>
    /// 结算单品类业务
    /// </summary>
    public  class SYSSaleClsBll : IBaseBll
    {
        #region IBaseBll 成员



        private SYSSaleClsDal _dal = new SYSSaleClsDal();

        /// <summary>
        /// 获取POS机器配置
        /// </summary>
        /// <param name="pos_id"></param>
        /// <returns></returns>
        public DataTable GetSaleCls(string pos_id)
        {
            return _dal.GetSaleCls(pos_id);
        }

        /// <summary>
        /// 将配置信息保存到POS机器
        /// </summary>
        /// <param name="pos_id">POS机器编号</param>
        /// <param name="listSaleCls">配置信息集合</param>
        /// <returns></returns>
        public bool SaveSaleCls(string pos_id,List<t_rm_salecls_info> listSaleCls)
        {
            // Forwards to the DAL's SaveData. The list holds t_rm_salecls_info models, the same
            // type DataRowToIEntity builds.
            return _dal.SaveData(pos_id, listSaleCls);
        }

        /// <summary>
        /// 根据编号获取商品类名称
        /// </summary>
        /// <param name="clsNo"></param>
        /// <returns></returns>
        public string GetItemClsName(string clsNo)
        {
            return _dal.GetItemClsName(clsNo);
        }


        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }
        public bool Insert(IEntity entity)
        {
            return _dal.Insert(entity) > 0;
        }

        public bool Update(IEntity entity)
        {
            return _dal.Update(entity) > 0;
        }


        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0;
        }


        public System.Data.DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }

        public System.Data.DataTable Select()
        {
            return _dal.Select();
        }

        public IEntity DataRowToIEntity(DataRow row)
        {
            // Only pos_id, big_cls and item_clsname are copied, all as strings.
            t_rm_salecls_info model = new t_rm_salecls_info();
            model.pos_id = SIString.TryStr(row["pos_id"]);
            model.big_cls = SIString.TryStr(row["big_cls"]);
            model.item_clsname = SIString.TryStr(row["item_clsname"]);
            return model;
        }

        #endregion
    }

    /// <summary>
    /// 管理员信箱
    /// </summary>
    public  class SYSMailmsgInfoBll : IBaseBll
    {
        #region IBaseBll 成员

        SYSMailmsgInfoDal _dal = new SYSMailmsgInfoDal();

        /// <summary>
        /// 获取管理员信箱数据
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="operId"></param>
        /// <param name="subject"></param>
        /// <param name="d_branchNo"></param>
        /// <returns></returns>
        public DataTable GetData(string branchNo,string startDate,string endDate,string operId,string subject,string d_branchNo)
        {
            // All six filters are strings passed unchanged and in the same order. This GetData is
            // separate from BaseSheetBll.GetData, since this class does not derive from it.
            return _dal.GetData (branchNo,startDate,endDate,operId,subject,d_branchNo);
        }

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }
        public bool Insert(IEntity entity)
        {
            return _dal.Insert(entity) > 0;
        }

        public bool Update(IEntity entity)
        {
            return _dal.Update(entity) > 0;
        }


        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0;
        }


        public System.Data.DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }

        public System.Data.DataTable Select()
        {
            return _dal.Select();
        }

        public IEntity DataRowToIEntity(DataRow row)
        {
            t_sys_mailmsg_info model = new t_sys_mailmsg_info();
            // flow_id is the only numeric column and is read as a decimal; the message fields stay
            // strings.
            model.flow_id = SIString.TryDec(row["flow_id"]);
            model.msg_branch = SIString.TryStr(row["msg_branch"]);
            model.msg_oper = SIString.TryStr(row["msg_oper"]);
            model.msg_subject = SIString.TryStr(row["msg_subject"]);
            model.msg_detail = SIString.TryStr(row["msg_detail"]);
            model.msg_type = SIString.TryStr(row["msg_type"]);
            model.msg_flag = SIString.TryStr(row["msg_flag"]);
            return model;
        }

        #endregion
    }

    /// <summary>
    /// 用户列业务
    /// </summary>
    public   class SYSColumnsBll : IBaseBll
    {
        #region IBaseBll 成员

        SYSColumnsDal _dal = new SYSColumnsDal();

        /// <summary>
        /// 获取该表的列
        /// </summary>
        /// <param name="table_id"></param>
        /// <returns></returns>
        public DataTable SelectTableColumn(string oper_id, string frm_id, int table_id)
        {
            // All three arguments pass through in order; table_id is an int here, while oper_id
            // and frm_id are strings.
            return _dal.SelectTableColumn(oper_id, frm_id, table_id);
        }

        /// <summary>
        /// 获取表头设置的是否在各表里显示，能作为查询条件的列
        /// </summary>
        /// <param name="frm_id"></param>
        /// <returns></returns>
        public DataTable GetExConditionCol(string oper_id, string frm_id, int table_id)
        {
            return _dal.GetExConditionCol(oper_id, frm_id);
        }

        public DataTable GetDataByComSql(string sql)
        {
            return _dal.GetDataByComSql(sql);
        }

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }
        public bool Insert(IEntity entity)
        {
            return _dal.Insert(entity) > 0;
        }

        public bool Update(IEntity entity)
        {
            return _dal.Update(entity) > 0;
        }


        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0;
        }


        public System.Data.DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }

        public System.Data.DataTable Select()
        {
            return _dal.Select();
        }

        public IEntity DataRowToIEntity(DataRow row)
        {
            // table_id, page_size and def_page_size are read as ints and oper_date as a date. The
            // column order, width, name, format and visibility values, including their def
            // variants, stay strings.
            t_sys_columns model = new t_sys_columns();
            model.frm_id = SIString.TryStr(row["frm_id"]);
            model.table_id = SIString.TryInt(row["table_id"]);
            model.oper_id = SIString.TryStr(row["oper_id"]);
            model.frm_name = SIString.TryStr(row["frm_name"]);
            model.oper_date = SIString.TryDateTime(row["oper_date"]);
            model.page_size = SIString.TryInt(row["page_size"]);
            model.def_page_size = SIString.TryInt(row["def_page_size"]);
            model.col_id = SIString.TryStr(row["col_id"]);
            model.col_order = SIString.TryStr(row["col_order"]);
            model.col_name = SIString.TryStr(row["col_name"]);
            model.col_flag = SIString.TryStr(row["col_flag"]);
            model.col_format = SIString.TryStr(row["col_format"]);
            model.col_defname = SIString.TryStr(row["col_defname"]);
            model.col_width = SIString.TryStr(row["col_width"]);
            model.col_defwidth = SIString.TryStr(row["col_defwidth"]);
            model.col_visible = SIString.TryStr(row["col_visible"]);
            model.col_defvisible = SIString.TryStr(row["col_defvisible"]);
            return model;
        }

        #endregion
    }
}
