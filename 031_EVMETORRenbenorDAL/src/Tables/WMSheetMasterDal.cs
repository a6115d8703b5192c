using System.Data;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:WMSheetMasterDal (sheet master t_wm_sheet_master, detail t_wm_sheet_detail)
    /// </summary>
    public class WMSheetMasterDal : TableSheetDal
    {
        public WMSheetMasterDal() : base(typeof(t_wm_sheet_master), "t_wm_sheet_detail") { }

        /// <summary>
        /// 明细连同折扣 num1（折后价 / 原价，原价为零时为 1），批发单据录入时填写
        /// </summary>
        public override DataTable GetDetailsBySheetNo(string strSheetNo)
        {
            DataTable dt = base.GetDetailsBySheetNo(strSheetNo);
            dt.Columns.Add("num1", typeof(decimal));
            foreach (DataRow row in dt.Rows)
            {
                decimal orgi = row["orgi_price"] as decimal? ?? 0m;
                row["num1"] = orgi == 0m ? 1m : (row["valid_price"] as decimal? ?? 0m) / orgi;
            }
            return dt;
        }

        /// <summary>
        /// 主表连同客户资料（名称、地址、联系人、手机、电话、邮编）、机构与制单人名称，本单的应收、已收、未收
        /// （t_fm_recpay_flow 中原单号为本单的行）与客户的应收余额 rc_amt
        /// </summary>
        public override DataTable GetMasterSheetDataBySheetNo(string sheetNo)
        {
            return DBHelper.GetData(@"select m.*, s.sup_name, s.sup_addr, s.sup_man, s.mobile, s.sup_tel, s.zip, b.branch_name, o.oper_name,
                                        rc_amt = isnull((select sum(isnull(f.should_amt, 0) - isnull(f.already_amt, 0)) from t_fm_recpay_flow f where f.supcust_no = m.supcust_no), 0),
                                        should_amt = isnull((select sum(isnull(f.should_amt, 0)) from t_fm_recpay_flow f where f.voucher_no = m.sheet_no), 0),
                                        already_amt = isnull((select sum(isnull(f.already_amt, 0)) from t_fm_recpay_flow f where f.voucher_no = m.sheet_no), 0),
                                        no_pay_amt = isnull((select sum(isnull(f.should_amt, 0) - isnull(f.already_amt, 0)) from t_fm_recpay_flow f where f.voucher_no = m.sheet_no), 0)
                                      from t_wm_sheet_master m
                                      left join t_bd_supcust_info s on s.supcust_no = m.supcust_no
                                      left join t_bd_branch_info b on b.branch_no = m.branch_no
                                      left join t_sys_operator o on o.oper_id = m.oper_id
                                      where m.sheet_no = @sheet_no", GetSheetParamete(sheetNo));
        }

        /// <summary>
        /// 审核：批发销售（SO）记客户一笔应收，退货（RI）记一笔负的应收（t_fm_recpay_flow，往来类型 C 即客户，原单号为本单，约定付款日期 pay_date），
        /// 结算单（RP）按原单号收款
        /// </summary>
        public override bool Approve(IEntity entity)
        {
            if (!base.Approve(entity))
                return false;
            DBHelper.ExecuteSql(@"insert into t_fm_recpay_flow (voucher_no, trans_no, supcust_no, branch_no, ralvibex_type, pay_way, sheet_amt, should_amt, already_amt, other_amt, ralvibex_date, settle_flag, oper_id, oper_date)
                                  select sheet_no, trans_no, supcust_no, branch_no, 'C', pay_way, sheet_amt, case when trans_no = 'RI' then -1 else 1 end * isnull(sheet_amt, 0), 0, 0, pay_date, '0', confirm_man, getdate()
                                  from t_wm_sheet_master where sheet_no = @sheet_no and trans_no in ('SO', 'RI')", GetSheetParamete(Common.GCommonDal.GetEntityFieldValue(entity, "sheet_no")));
            return true;
        }

        /// <summary>
        /// 批发订单是否已被引用（有单据以它为原单号）
        /// </summary>
        public bool GetSOSheet(string voucherNo)
        {
            return DBHelper.Exists("select count(1) from t_wm_sheet_master where voucher_no = @voucher_no",
                new SqlParameter("@voucher_no", voucherNo ?? string.Empty));
        }

        /// <summary>
        /// 本单机构（或全部机构 ALL）正在进行的满减促销（t_rm_spec_price 中买满金额 reach_val 大于 0 的促销单），
        /// 每张促销单一行，带本单金额 sheet_amt 与选择列 flag
        /// </summary>
        public DataTable GetPromote(string sheetNo)
        {
            return DBHelper.GetData(@"select distinct '0' as flag, p.sheet_no, p.pro_des as memo, p.cls_flag, p.reach_val, p.add_val, m.sheet_amt
                                      from t_rm_spec_price p, t_wm_sheet_master m
                                      where m.sheet_no = @sheet_no and (p.branch_no = m.branch_no or p.branch_no = 'ALL')
                                        and p.reach_val > 0 and getdate() between p.start_date and p.end_date
                                      order by p.sheet_no", GetSheetParamete(sheetNo));
        }

        /// <summary>
        /// 收款审核时选定的满减金额：从本单的应收中减去
        /// </summary>
        public void UpdatePromoteAmt(string sheetNo, decimal promoteAmt)
        {
            DBHelper.ExecuteSql("update t_fm_recpay_flow set should_amt = isnull(should_amt, 0) - @amt where voucher_no = @sheet_no",
                new SqlParameter("@amt", promoteAmt), new SqlParameter("@sheet_no", sheetNo ?? string.Empty));
        }
    }
}
