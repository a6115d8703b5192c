/*
 * Member (vip) lookups and the member insert against the local SQLite store. Each method builds
 * one SQL string and hands it, with named parameters, to _posItemHelper: GetData returns a table,
 * GetSingle a scalar and ExecuteSql an int. Lookups come in pairs. The plain form searches all
 * members, while the InBranch form picks its query from JMVipUsedRange ("1" or "2") and
 * AppInfo.BranchType ("4" or other) to narrow results by branch or branch group. Exact forms
 * compare with = and fuzzy forms wrap the input in % for LIKE. InsertVip pairs the text from
 * GetInsertSqlForVip with the parameters from GetModelParamete.
 */
using System.Data;
using System.Data.SQLite;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.Renbenor.Util;
using System.Text;

namespace EVMETOR.FOOD.Base
{
    public partial class SqliteDal
    {
        /// <summary>
        /// 获取会员信息,与摘要字段匹配
        /// </summary>
        public DataTable GetVipCardID(string input)
        {
            // Exact match of one input against seven identifying columns, so one input can return
            // several card_id rows, for example a vip_name shared by two members; an input that
            // matches nothing gives an empty table.
            string strSql = @"select card_id from t_rm_vip_info 
                            where card_id = @input or card_no = @input or mobile=@input or vip_tel=@input or vip_name = @input or vip_rem=@input or social_id=@input";
            return _posItemHelper.GetData(strSql,
               new SQLiteParameter("@input", input)
            );
        }

        /// <summary>
        /// 获取会员信息,与摘要字段匹配
        /// </summary>
        public DataTable GetVipCardIDInBranch(string input, string branchNo, string JMVipUsedRange)
        {
            // strSql is set only inside the "1" and "2" branches below; for any other
            // JMVipUsedRange value it stays empty and is passed to GetData as is.
            string strSql = string.Empty;
            // branchobj stays empty except on the group path, where GetVipBranchClsNo fills it; it
            // is still bound as @branchClsNo in every case.
            string branchobj = string.Empty;
            if (JMVipUsedRange == "1")//门店专享
            {
                
                // Range 1 splits on the current branch type: a type 4 branch sees only members
                // whose trimmed branch_no equals branchNo, and any other branch sees members of
                // branches whose trade_type is not 4.
                if (!string.IsNullOrEmpty(AppInfo.BranchType) && AppInfo.BranchType == "4")
                {
                    strSql = @"select card_id from t_rm_vip_info 
                            where (card_id = @input or card_no = @input or mobile=@input or vip_tel=@input or vip_name = @input or vip_rem=@input or social_id=@input) and  trim(branch_no) =@branchNo";
                }
                else
                {
                    // Despite the LEFT JOIN, members whose branch_no has no row in
                    // t_bd_branch_info are dropped, because their trade_type is NULL and NULL !=
                    // '4' is not true.
                    strSql = @"select card_id from t_rm_vip_info  LEFT JOIN t_bd_branch_info ON t_rm_vip_info.branch_no = t_bd_branch_info.branch_no  where (card_id = @input or card_no = @input or mobile=@input or vip_tel=@input or vip_name = @input or vip_rem=@input or social_id=@input)  and t_bd_branch_info.trade_type !='4'";
                }
                
            }
            if (JMVipUsedRange == "2")//集团服务
            {
                if (!string.IsNullOrEmpty(AppInfo.BranchType) && AppInfo.BranchType == "4")
                {
                    branchobj = GetVipBranchClsNo(input); //获取会员号对应的分组号
                    // The added condition compares the group found for the input with the
                    // branch_clsno of branchNo's branch; it names no column of the member row, so
                    // it keeps either all matches or none.
                    strSql = @"select card_id from t_rm_vip_info  LEFT JOIN t_bd_branch_info ON t_rm_vip_info.branch_no = t_bd_branch_info.branch_no  where (card_id = @input or card_no = @input or mobile=@input or vip_tel=@input or vip_name = @input or vip_rem=@input or social_id=@input)  and @branchClsNo=(select branch_clsno from t_bd_branch_info where branch_no=@branchNo)";
                }
                else
                {
                    // Range 2 on a branch not of type 4 applies no branch filter, so it returns
                    // the same card_id rows as GetVipCardID.
                    strSql = @"select card_id from t_rm_vip_info  LEFT JOIN t_bd_branch_info ON t_rm_vip_info.branch_no = t_bd_branch_info.branch_no  where (card_id = @input or card_no = @input or mobile=@input or vip_tel=@input or vip_name = @input or vip_rem=@input or social_id=@input)";
                }
            }
            
            // All three parameters are bound whichever query was chosen, even when the text uses
            // fewer of them.
            return _posItemHelper.GetData(strSql,
               new SQLiteParameter("@input", input),
               new SQLiteParameter("@branchNo", branchNo),
               new SQLiteParameter("@branchClsNo", branchobj)
            );
        }

        /// <summary>
        /// 获取会员信息,与摘要字段匹配（模糊查询）
        /// </summary>
        public DataTable GetVipCardIDLike(string input)
        {
            // Substring search. The input is bound as %input%, so 'abc' matches '1abc2'. An empty
            // or null input becomes '%%', which matches every member with a non-null value in any
            // of the seven columns. A % or _ in the input also acts as a wildcard.
            string strSql = @"select card_id from t_rm_vip_info
                            where card_id like @input or card_no like @input or mobile like @input or vip_tel like @input or vip_name like @input or vip_rem like @input or social_id like @input";
            return _posItemHelper.GetData(strSql,
               new SQLiteParameter("@input", "%" + input + "%")
            );
        }

        /// <summary>
        /// 获取会员信息,与摘要字段匹配（模糊查询）
        /// </summary>
        public DataTable GetVipCardIDLikeInBranch(string input, string branchNo, string JMVipUsedRange)
        {
            string strSql = string.Empty;
            string branchobj = string.Empty;
            // Same choice of range and branch type as GetVipCardIDInBranch, with LIKE in place of
            // =.
            if (JMVipUsedRange == "1")
            {
                if (!string.IsNullOrEmpty(AppInfo.BranchType) && AppInfo.BranchType == "4")
                {
                    strSql = @"select card_id from t_rm_vip_info
                            where (card_id like @input or card_no like @input or mobile like @input or vip_tel like @input or vip_name like @input or vip_rem like @input or social_id like @input) and trim(branch_no) =@branchNo";
                }
                else
                {
                    // As in the exact form, the trade_type test also removes members that have no
                    // matching branch row.
                    strSql = @"select card_id from t_rm_vip_info LEFT JOIN t_bd_branch_info ON t_rm_vip_info.branch_no = t_bd_branch_info.branch_no   where (card_id like @input or card_no like @input or mobile like @input or vip_tel like @input or vip_name like @input or vip_rem like @input or social_id like @input) and t_bd_branch_info.trade_type !='4' ";
                }               
               
            }
            if(JMVipUsedRange == "2")
            {
                if (!string.IsNullOrEmpty(AppInfo.BranchType) && AppInfo.BranchType == "4")
                {
                    // The group is looked up with the raw input, not the %-wrapped value bound to
                    // @input.
                    branchobj = GetVipBranchClsNo(input); //获取会员号对应的分组号
                    strSql = @"select card_id from t_rm_vip_info LEFT JOIN t_bd_branch_info ON t_rm_vip_info.branch_no = t_bd_branch_info.branch_no   where (card_id like @input or card_no like @input or mobile like @input or vip_tel like @input or vip_name like @input or vip_rem like @input or social_id like @input) and @branchClsNo=(select branch_clsno from t_bd_branch_info where branch_no=@branchNo)";
                }
                else
                {
                    strSql = @"select card_id from t_rm_vip_info LEFT JOIN t_bd_branch_info ON t_rm_vip_info.branch_no = t_bd_branch_info.branch_no   where (card_id like @input or card_no like @input or mobile like @input or vip_tel like @input or vip_name like @input or vip_rem like @input or social_id like @input)";
                }
            }
            return _posItemHelper.GetData(strSql,
               new SQLiteParameter("@input", "%" + input + "%"),
               new SQLiteParameter("@branchNo", branchNo),
               new SQLiteParameter("@branchClsNo", branchobj)
            );
        }
        

        /// <summary>
        /// 获取会员信息
        /// </summary>
        public DataTable GetVipInfoID(string cardId)
        {
            // Members are joined to their type by trimmed ids, so padded type_id or card_type
            // values still match. A card whose type is missing from t_rm_vip_type yields no row.
            // limit 1 caps the result at one row; a. columns are member fields and b. columns are
            // type settings such as discount and price_type.
            string strSql = @" select  b.type_name, consum_amt,consum_count,b.sale_way, b.saving_flag, b.discount, b.discount2, b.price_type,
                               a.card_type, a.ralvibex_num, a.dec_num, a.use_num, a.pass,a.card_id, a.card_no,a.sav_start_date,
                               a.residual_amt,a.live_place,a.mobile,a.vip_tel,a.sav_end_date,b.ralvibex_amt,b.sale_amt,
                               a.now_ralvibex_num,a.memo, a.vip_add,b.item_flag,b.ralvibex_flag,a.father_card,a.vip_email,
                               a.vip_name, a.card_status, a.bth_flag, a.birthday,a.vip_start_date,a.vip_end_date,a.branch_no,a.vip_sex 
                               from t_rm_vip_info a,t_rm_vip_type b 
                               where trim(b.type_id) = trim(a.card_type) and a.card_id = @card_id limit 1 ";
            return _posItemHelper.GetData(strSql,
               new SQLiteParameter("@card_id", cardId));
        }

        /// <summary>
        /// 获取门店类型
        /// </summary>
        public string GetTradeTypeBranch(string branchNo)
        {
            // limit 1 returns the trade_type of the first matching branch row, and the scalar from
            // GetSingle is turned into a string by SIString.TryStr.
            string strSql = "SELECT trade_type FROM  t_bd_branch_info WHERE  branch_no=@branchNo limit 1 ";
            object branchobj = _posItemHelper.GetSingle(strSql, new SQLiteParameter("@branchNo", branchNo));
            return SIString.TryStr(branchobj);
        }
        /// <summary>
        /// 获取根据其他选项进行会员查询
        /// </summary>
        public DataTable GetVipListByOther(string input)
        {
            // Returns display columns instead of bare card_id values. The inner join on untrimmed
            // type_id leaves out members whose card_type has no type row.
            string strSql = @"select b.type_name, a.card_id, a.card_no, a.vip_tel, a.vip_name, a.mobile, a.social_id, a.vip_rem, a.card_status
                               from t_rm_vip_info a,t_rm_vip_type b 
                               where b.type_id = a.card_type and 
                               (a.card_id like @input or a.card_no like @input or a.vip_name like @input or a.vip_tel like @input or a.social_id like @input or a.mobile like @input or a.vip_rem like @input)";
            return _posItemHelper.GetData(strSql,
               new SQLiteParameter("@input", "%" + input + "%"));
        }
        /// <summary>
        /// 获取根据其他选项进行会员查询
        /// </summary>
        public DataTable GetVipListByOtherInBranch(string input, string branchNo, string JMVipUsedRange)
        {
            string strSql = string.Empty;
            string branchobj = string.Empty;
            if (JMVipUsedRange == "1")//门店专享
            {
                // Type 4 branches compare a.branch_no untrimmed here, while GetVipCardIDInBranch
                // trims it.
                if (!string.IsNullOrEmpty(AppInfo.BranchType) && AppInfo.BranchType == "4")
                {
                    strSql = @"select b.type_name, a.card_id, a.card_no, a.vip_tel, a.vip_name, a.mobile, a.social_id, a.vip_rem, a.card_status
                               from t_rm_vip_info a,t_rm_vip_type b 
                               where b.type_id = a.card_type and 
                               (a.card_id like @input or a.card_no like @input or a.vip_name like @input or a.vip_tel like @input or a.social_id like @input or a.mobile like @input or a.vip_rem like @input)  and a.branch_no =@branchNo";
                }
                else
                {
                    // Both tables are LEFT JOINed, so a member with an unknown card_type still
                    // appears with a null type_name, while c.trade_type!=4 removes members without
                    // a branch row.
                    strSql = @"select b.type_name, a.card_id, a.card_no, a.vip_tel, a.vip_name, a.mobile, a.social_id, a.vip_rem, a.card_status
                               from t_rm_vip_info a  LEFT JOIN t_rm_vip_type b  ON b.type_id = a.card_type
        LEFT JOIN t_bd_branch_info c ON a.branch_no =c.branch_no  
                               where  
                               (a.card_id like @input or a.card_no like @input or a.vip_name like @input or a.vip_tel like @input or a.social_id like @input or a.mobile like @input or a.vip_rem like @input)   and  c.trade_type!=4 ";
                }
            }
            if (JMVipUsedRange == "2")//集团服务
            {
                if (!string.IsNullOrEmpty(AppInfo.BranchType) && AppInfo.BranchType == "4")
                {
                    // The group is looked up with the raw input rather than the %-wrapped value.
                    branchobj = GetVipBranchClsNo(input); //获取会员号对应的分组号
                    // The group condition does not refer to the member row, so every fuzzy match
                    // is kept or none is.
                    strSql = @"select b.type_name, a.card_id, a.card_no, a.vip_tel, a.vip_name, a.mobile, a.social_id, a.vip_rem, a.card_status
                               from t_rm_vip_info a  LEFT JOIN t_rm_vip_type b  ON b.type_id = a.card_type
        LEFT JOIN t_bd_branch_info c ON a.branch_no =c.branch_no  
                               where  
                               (a.card_id like @input or a.card_no like @input or a.vip_name like @input or a.vip_tel like @input or a.social_id like @input or a.mobile like @input or a.vip_rem like @input)   and @branchClsNo=(select branch_clsno from t_bd_branch_info where branch_no=@branchNo)";
                }
                else
                {
                    // No branch filter is applied for range 2 outside type 4 branches, and members
                    // with an unknown type are still listed.
                    strSql = @"select b.type_name, a.card_id, a.card_no, a.vip_tel, a.vip_name, a.mobile, a.social_id, a.vip_rem, a.card_status
                               from t_rm_vip_info a  LEFT JOIN t_rm_vip_type b  ON b.type_id = a.card_type
        LEFT JOIN t_bd_branch_info c ON a.branch_no =c.branch_no  
                               where  
                               (a.card_id like @input or a.card_no like @input or a.vip_name like @input or a.vip_tel like @input or a.social_id like @input or a.mobile like @input or a.vip_rem like @input)";
                }
                
            }
            return _posItemHelper.GetData(strSql,
               new SQLiteParameter("@input", "%" + input + "%"),
               new SQLiteParameter("@branchNo", branchNo),
               new SQLiteParameter("@branchClsNo", branchobj));
        }

        /// <summary>
        /// 根据电话查询会员信息
        /// </summary>
        public DataTable GetVipInfoByVipTel(string tel)
        {
            // Matches either phone column exactly, so one number can return several members. The
            // type join hides members whose card_type has no type row.
            string strSql = @"select b.type_name, a.card_id, a.card_no, a.vip_tel, a.vip_name, a.mobile, a.vip_add, a.social_id, a.vip_rem, a.card_status
                               from t_rm_vip_info a,t_rm_vip_type b 
                               where b.type_id = a.card_type and 
                              ( a.vip_tel = @tel or a.mobile = @tel )";
            return _posItemHelper.GetData(strSql,
                new SQLiteParameter("@tel", tel));
        }

        /// <summary>
        /// 判断会员是否存在
        /// </summary>
        public bool VipExist(string strInput)
        {
            // select 1 with limit 1 yields a single 1 when card_id matches a member with a known
            // type, and no row otherwise.
            string strSql = @" select 1
                               from t_rm_vip_info a,t_rm_vip_type b 
                               where b.type_id = a.card_type and 
                               (a.card_id = @strInput ) limit 1";
            object vipobj = _posItemHelper.GetSingle(strSql,
                    new SQLiteParameter("@strInput", strInput));
            // The scalar is converted with SIString.TryInt and compared to zero to produce the
            // bool.
            return SIString.TryInt(vipobj) > 0;
        }

        /// <summary>
        /// 判断会员是否存在
        /// </summary>
        public bool VipExistInBranch(string strInput,string branchNo, string JMVipUsedRange)
        {
            string strSql = string.Empty;
            string branchobj = string.Empty;
            if (JMVipUsedRange == "1")//门店专享
            {

                if (!string.IsNullOrEmpty(AppInfo.BranchType) && AppInfo.BranchType == "4")
                {
                    // a.branch_no is compared untrimmed, so a padded branch_no does not match
                    // branchNo.
                    strSql = @" select 1
                               from t_rm_vip_info a,t_rm_vip_type b 
                               where b.type_id = a.card_type and 
                               (a.card_id = @strInput ) and a.branch_no =@branchNo limit 1";
                }
                else 
                {
                    // c.trade_type!=4 also rejects members with no matching branch row, since a
                    // NULL comparison is not true.
                    strSql = @" select 1 
                               from t_rm_vip_info a  LEFT JOIN t_rm_vip_type b  ON b.type_id = a.card_type
        LEFT JOIN t_bd_branch_info c ON a.branch_no =c.branch_no 
                               where
                               (a.card_id = @strInput )  and  c.trade_type!=4   limit 1";
                }
            }
           
            if (JMVipUsedRange == "2")//集团服务
            {
                if (!string.IsNullOrEmpty(AppInfo.BranchType) && AppInfo.BranchType == "4")
                {
                    // The group is looked up from the exact card_id passed in.
                    branchobj = GetVipBranchClsNo(strInput); //获取会员号对应的分组号
                    // The group test does not depend on the member row, so the result is true only
                    // when the card exists and the two groups are equal.
                    strSql = @" select 1     
                                from t_rm_vip_info a  LEFT JOIN t_rm_vip_type b  ON b.type_id = a.card_type
                                LEFT JOIN t_bd_branch_info c ON a.branch_no =c.branch_no 
                               where  
                               (a.card_id = @strInput ) and  (@branchClsNo=(select branch_clsno from t_bd_branch_info where branch_no=@branchNo)) limit 1";
                }
                else 
                {
                    // Only the card_id test filters here; the LEFT JOINs remove nothing, so unlike
                    // VipExist, a member with a missing type row still counts as existing.
                    strSql = @" select 1 
                               from t_rm_vip_info a  LEFT JOIN t_rm_vip_type b  ON b.type_id = a.card_type
        LEFT JOIN t_bd_branch_info c ON a.branch_no =c.branch_no 
                               where
                               (a.card_id = @strInput )  limit 1";
                }
                
            }
            object vipobj = _posItemHelper.GetSingle(strSql,
                   new SQLiteParameter("@strInput",  strInput ),
                   new SQLiteParameter("@branchNo", branchNo),
                   new SQLiteParameter("@branchClsNo", branchobj));
            return SIString.TryInt(vipobj) > 0;
        }

        /// <summary>
        /// 判断会员是否存在
        /// </summary>
        public bool VipOtherExist(string strInput)
        {
            // This fuzzy check covers a different column set from the fuzzy lookups: it tests
            // vip_email and leaves out vip_rem, so an input found only in vip_rem gives false.
            string strSql = @" select 1
                               from t_rm_vip_info a,t_rm_vip_type b 
                               where b.type_id = a.card_type and 
                                (a.card_id like @strInput or a.card_no like @strInput or a.vip_name like @strInput or a.vip_tel like @strInput or a.social_id like @strInput or a.mobile like @strInput or a.vip_email like @strInput )  limit 1";
            // The input is %-wrapped, so an empty input returns true whenever any member with a
            // known type has a non-null value in those columns.
            object vipobj = _posItemHelper.GetSingle(strSql,
                    new SQLiteParameter("@strInput", "%" + strInput + "%"));
            return SIString.TryInt(vipobj) > 0;
        }

        /// <summary>
        /// 判断会员是否存在
        /// </summary>
        public bool VipOtherExistInBranch(string strInput, string branchNo, string JMVipUsedRange)
        {
            string strSql = string.Empty;
            string branchobj = string.Empty;
            if (JMVipUsedRange == "1")//门店专享
            {
                if (!string.IsNullOrEmpty(AppInfo.BranchType) && AppInfo.BranchType == "4")
                {
                    // Type 4 branches keep the inner type join and the untrimmed a.branch_no
                    // comparison.
                    strSql = @" select 1
                               from t_rm_vip_info a,t_rm_vip_type b 
                               where b.type_id = a.card_type and 
                                (a.card_id like @strInput or a.card_no like @strInput or a.vip_name like @strInput or a.vip_tel like @strInput or a.social_id like @strInput or a.mobile like @strInput or a.vip_email like @strInput ) and a.branch_no =@branchNo   limit 1";
                }
                else
                {
                    // Members with no branch row are excluded by the trade_type test despite the
                    // LEFT JOIN.
                    strSql = @" select 1
                               from t_rm_vip_info a  LEFT JOIN t_rm_vip_type b  ON b.type_id = a.card_type
        LEFT JOIN t_bd_branch_info c ON a.branch_no =c.branch_no
                               where  
                                (a.card_id like @strInput or a.card_no like @strInput or a.vip_name like @strInput or a.vip_tel like @strInput or a.social_id like @strInput or a.mobile like @strInput or a.vip_email like @strInput )  and  c.trade_type!=4   limit 1";
                }
            }
            
            if (JMVipUsedRange == "2")//集团服务
            {
                if (!string.IsNullOrEmpty(AppInfo.BranchType) && AppInfo.BranchType == "4")
                {
                    // The group is looked up with the raw input, while @strInput carries the
                    // %-wrapped value.
                    branchobj = GetVipBranchClsNo(strInput); //获取会员号对应的分组号
                    strSql = @" select 1
                               from t_rm_vip_info a  LEFT JOIN t_rm_vip_type b  ON b.type_id = a.card_type
        LEFT JOIN t_bd_branch_info c ON a.branch_no =c.branch_no
                               where  
                                (a.card_id like @strInput or a.card_no like @strInput or a.vip_name like @strInput or a.vip_tel like @strInput or a.social_id like @strInput or a.mobile like @strInput or a.vip_email like @strInput )  and  @branchClsNo=(select branch_clsno from t_bd_branch_info where branch_no=@branchNo) limit 1";
                }
                else
                {
                    // No branch filter applies for range 2 outside type 4 branches.
                    strSql = @" select 1  
                               from t_rm_vip_info a  LEFT JOIN t_rm_vip_type b  ON b.type_id = a.card_type
        LEFT JOIN t_bd_branch_info c ON a.branch_no =c.branch_no
                               where  
                                (a.card_id like @strInput or a.card_no like @strInput or a.vip_name like @strInput or a.vip_tel like @strInput or a.social_id like @strInput or a.mobile like @strInput or a.vip_email like @strInput )  limit 1";
                }
            }
            // The three parameters are bound for every path, and the result goes through the same
            // TryInt test as VipExist.
            object vipobj = _posItemHelper.GetSingle(strSql,
                 new SQLiteParameter("@strInput", "%" + strInput + "%"),
                 new SQLiteParameter("@branchNo", branchNo),
                 new SQLiteParameter("@branchClsNo", branchobj));
            return SIString.TryInt(vipobj) > 0;
        }

        /// <summary>
        /// 根据卡类型查询卡类型信息
        /// </summary>
        public DataTable GetVipTypeInfo(string card_type)
        {
            // select * returns every type column. The comparison is untrimmed, unlike
            // GetVipInfoID, and an unknown type id gives an empty table.
            string strSql = @" select  * from t_rm_vip_type
                               where type_id = @card_type ";
            return _posItemHelper.GetData(strSql,
                  new SQLiteParameter("@card_type", card_type));
        }

        /// <summary>
        /// 获取卡类型名称列表
        /// </summary>
        public DataTable GetListVipType()
        {
            // type_id is fully trimmed for use as a key, and the label puts the right-trimmed id
            // in brackets; for example, type_id '01 ' with type_name 'Gold' gives '01' and
            // '[01]Gold'.
            string strSql = @" select trim(type_id) as type_id,'['||  rtrim(type_id) || ']' || type_name as type_name  from t_rm_vip_type ";
            return _posItemHelper.GetData(strSql);
        }

        /// <summary>
        /// 插入会员信息
        /// </summary>
        public int InsertVip(EVMETOR.FOOD.Model.t_rm_vip_info modelInterface)
        {
            // The placeholder names in the SQL must match the parameter names that
            // GetModelParamete builds from the model; the int from ExecuteSql is returned
            // unchanged.
            return _posItemHelper.ExecuteSql(GetInsertSqlForVip(), GetModelParamete(modelInterface));
        }

        /// <summary>
        /// 获取卡插入sql
        /// </summary>
        public string GetInsertSqlForVip()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into t_rm_vip_info(");
            // The column list here and the placeholder list below are written in the same order,
            // each placeholder being the column name with @. Adding or removing a column means
            // changing both lists at the same position, plus the parameters from GetModelParamete.
            strSql.Append("card_id,card_no,card_type,vip_name,vip_sex,vip_add,vip_zip,vip_tel,vip_email,vip_tax,card_status,oper_id,oper_date,vip_start_date,vip_end_date,use_num,birthday,social_id,save_amt,residual_amt,consum_amt,consum_count,company,duty,degree,mobile,homeplace,reg_place,live_place,marriage,salary_level,nation,height,weight,blood_type,favor,now_ralvibex_num,ralvibex_num,dec_num,pass,modify_date,com_flag,photo,memo,father_card,item_amt,branch_no,sav_start_date,sav_end_date,source_card_id,vip_add1,vip_add2,annex_property1,annex_property2,annex_property3,annex_property4,annex_property5,annex_property6,annex_property7,annex_property8,annex_property9,annex_property10,picture_type,vip_spec_date1,vip_spec_date2,vip_spec_date3,bth_flag,vip_credentials,vip_work,vip_intent,pur_hobbies,characteristics,vip_trade,vip_rem,oper_id_make,oper_date_make,oper_date_gi,oper_id_gi");
            strSql.Append(") values (");
            strSql.Append("@card_id,@card_no,@card_type,@vip_name,@vip_sex,@vip_add,@vip_zip,@vip_tel,@vip_email,@vip_tax,@card_status,@oper_id,@oper_date,@vip_start_date,@vip_end_date,@use_num,@birthday,@social_id,@save_amt,@residual_amt,@consum_amt,@consum_count,@company,@duty,@degree,@mobile,@homeplace,@reg_place,@live_place,@marriage,@salary_level,@nation,@height,@weight,@blood_type,@favor,@now_ralvibex_num,@ralvibex_num,@dec_num,@pass,@modify_date,@com_flag,@photo,@memo,@father_card,@item_amt,@branch_no,@sav_start_date,@sav_end_date,@source_card_id,@vip_add1,@vip_add2,@annex_property1,@annex_property2,@annex_property3,@annex_property4,@annex_property5,@annex_property6,@annex_property7,@annex_property8,@annex_property9,@annex_property10,@picture_type,@vip_spec_date1,@vip_spec_date2,@vip_spec_date3,@bth_flag,@vip_credentials,@vip_work,@vip_intent,@pur_hobbies,@characteristics,@vip_trade,@vip_rem,@oper_id_make,@oper_date_make,@oper_date_gi,@oper_id_gi");
            strSql.Append(") ");
            return strSql.ToString();
        }

    }
}
