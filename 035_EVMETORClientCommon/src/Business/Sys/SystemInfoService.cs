using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities;
using EVMETOR.Middleware.Entities.Sys;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Reports;
using EVMETOR.Middleware.Models.Stm;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services;
using EVMETOR.Middleware.Services.Sys;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using EVMETOR.Core;
using SysSettingModel = EVMETOR.Middleware.Models.Sys.SysSettingModel;

namespace EVMETOR.Client.Common.Business.Sys
{
    public partial class SystemInfoService : ISystemInfoService
    {

        private IRepository<SysEmp> _sysEmpRepository = null;

        public SystemInfoService()
        {
            // Every query in this class, whatever its table, goes through this one repository's
            // database connection.
            _sysEmpRepository =new LocalRepository<SysEmp>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
        }

        public IList<SysEmpModel> GetOperators()
        {
            #region sql
            // The UNION ALL adds a fixed row for operator '0000' named SYSTEM with every flag 'Y',
            // so this list always has at least one entry even when no operator is linked to a
            // branch.
            string vSql = @"SELECT  a.vch_empno ,
                                a.vch_empname ,
                                a.ch_waiterflag ,
                                a.ch_saleflag ,
                                a.ch_outflag ,
                                a.ch_markflag ,
                                a.ch_operflag ,
                                a.ch_storeflag,
                                '' AS flag ,
                                '  ' AS checked ,
                                'N' ch_page ,
                                '' way
                         FROM    selrofen_sys_oper_branch b
                         left join selrofen_sys_emp a   on RTRIM(a.vch_empno) = RTRIM(b.vch_operID)
                        WHERE   a.ch_state = 'Y'-- AND a.ch_storeflag = 'N'
                        UNION ALL
                        SELECT  '0000' ,
                                'SYSTEM' ,
                                'Y' ,
                                'Y' ,
                                'Y' ,
                                'Y' ,
                                'Y' ,
                                'Y' ,
                                '' AS flag ,
                                '  ' AS checked ,
                                'N' ch_page ,
                                '' way";
            #endregion
            // WHERE a.ch_state = 'Y' drops rows whose branch operator has no matching employee,
            // despite the left join, because their columns are null.
            var list = _sysEmpRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<SysEmp>(vSql).ToList();
            var result = AutoMapper.Mapper.Map<IList<SysEmpModel>>(list);

            return result;
        }
        
        public IList<SysCompanyModel> GetBranches()
        {
            // Column names from SELECT * must line up with SysCompany for the mapper to fill it.
            var list = _sysEmpRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<SysCompany>("SELECT * FROM t_hq_branch_info");
            var result = AutoMapper.Mapper.Map<IList<SysCompanyModel>>(list);

            return result;
        }
        
        public IList<SysEmpModel> GetEmps()
        {
            #region sql
            // Unlike GetOperators, this lists all active employees whether or not they are linked
            // to a branch, plus the same SYSTEM row.
            string vSql = @"SELECT  a.vch_empno ,
                                a.vch_empname ,
                                a.ch_waiterflag ,
                                a.ch_saleflag ,
                                a.ch_outflag ,
                                a.ch_markflag ,
                                a.ch_operflag ,
                                a.ch_storeflag,
                                '' AS flag ,
                                '  ' AS checked ,
                                'N' ch_page ,
                                '' way
                         FROM    selrofen_sys_emp a
                        WHERE   a.ch_state = 'Y'
                        UNION ALL
                        SELECT  '0000' ,
                                'SYSTEM' ,
                                'Y' ,
                                'Y' ,
                                'Y' ,
                                'Y' ,
                                'Y' ,
                                'Y' ,
                                '' AS flag ,
                                '  ' AS checked ,
                                'N' ch_page ,
                                '' way";
            #endregion
            var list = _sysEmpRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<SysEmp>(vSql).ToList();
            var result = AutoMapper.Mapper.Map<IList<SysEmpModel>>(list);

            return result;
        }
        /// <summary>
        /// GetAllAffiche
        /// </summary>
        public List<Sys_Affiche> GetAllAffiche(string branchNo, string strOperID)
        {

            // The whole notice table is returned; branchNo and strOperID do not narrow the query.
            // Open operator and time repeat the creator's columns.
            var vSql = @"SELECT  a.ch_no ,
                                a.vch_title ,
                                a.vch_memo ,
                                a.dt_operdate AS createtime ,
                                a.vch_operid AS createoper ,
                                a.vch_addressee ,
                                a.ch_transflag ,
                                a.vch_operid AS openoper ,
                                a.dt_operdate AS opentime
                        FROM    selrofen_sys_affiche a
                               ";



            var list = _sysEmpRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<Sys_Affiche>(vSql).ToList();

            return list; ;
        }
        public DataTable GetAfficheOper(string strOperID)
        {
            // strOperID does not filter this query; every read record is returned.
            var vSql = @"SELECT  * from selrofen_sys_affiche_oper ";

            DataTable dtOper = _sysEmpRepository.DatabaseHelper.ExecuteQueryAsDataTable(vSql);

            return dtOper;
        }
        public bool SaveAfficheOper(Sys_Affiche vAffiche)
        {
            // No row is written without an opening operator; false then means nothing was saved.
            if (string.IsNullOrEmpty(vAffiche.openoper))
            {
                return false;
            }
            else
            {
                Dictionary<string, DbParameter[]> vLisSql = new Dictionary<string, DbParameter[]>();
                // Values are embedded with single quotes doubled by Quote; the time is written in
                // a fixed yyyy-MM-dd HH:mm:ss form so it does not depend on the machine's culture.
                string vSql = string.Format(" insert into selrofen_sys_affiche_oper ( ch_no , vch_operid , dt_operdate  ) values ( '{0}' ,'{1}','{2}' )", Quote(vAffiche.ch_no), Quote(vAffiche.openoper), vAffiche.opentime.ToString("yyyy-MM-dd HH:mm:ss"));
                vLisSql.Add(vSql, null);

                Boolean vResult = _sysEmpRepository.DatabaseHelper.ExecuteNonQuery(vLisSql);

                return vResult;
            }

        }
        public DataTable GetLogType()
        {
            // One row per distinct module and function pair, used to fill the log filters.
            DataTable dtLog = _sysEmpRepository.DatabaseHelper.ExecuteQueryAsDataTable("SELECT  DISTINCT vch_module,vch_function  FROM t_sys_journal ", CommandType.Text, null);
            return dtLog;
        }
        public DataTable GetSystemLog(ReportQueryParameterModel rptQueryParamsModel, string strfilter)
        {
            // Each joined list adds a '0000' row so entries by the built-in administrator still
            // get a name, for both the operator and the authorising operator.
            var vSql = @"SELECT a.*,t.vch_operator,t2.vch_operator as vch_operator2 FROM t_sys_journal a  LEFT JOIN (SELECT vch_operID,vch_operator FROM  selrofen_sys_operator
		UNION ALL SELECT '0000','超级管理员') t ON a.vch_operid  = t.vch_operID
LEFT JOIN (SELECT vch_operID,vch_operator FROM  selrofen_sys_operator
		UNION ALL SELECT '0000','超级管理员') t2 ON a.vch_powerid  = t2.vch_operID
WHERE 1= 1 ";

            // Item class number filters on module and small class number on function, matching the
            // columns returned by GetLogType.
            if (!String.IsNullOrEmpty(rptQueryParamsModel.ItemClsNo))
            {
                vSql += " AND a.vch_module = '" + Quote(rptQueryParamsModel.ItemClsNo) + "'";
            }
            if (!String.IsNullOrEmpty(rptQueryParamsModel.SmallClsNo))
            {
                vSql += " AND a.vch_function = '" + Quote(rptQueryParamsModel.SmallClsNo) + "'";
            }
            if (!String.IsNullOrEmpty(rptQueryParamsModel.OperID))
            {
                vSql += " AND a.vch_operid = '" + Quote(rptQueryParamsModel.OperID) + "'";
            }
            if (!String.IsNullOrEmpty(strfilter))
            {
                // The free-text filter is matched as a substring in four columns; % and _ typed by
                // the user act as LIKE wildcards.
                vSql += string.Format(" AND (a.vch_billtype LIKE '%{0}%' OR a.vch_computer LIKE '%{0}%' OR a.vch_billno LIKE '%{0}%' OR a.vch_description LIKE '%{0}%')", Quote(strfilter));
            }
            // The dates are inserted through their default string form, so the format depends on
            // the type and culture of BeginDate and EndDate. Both ends are inclusive.
            vSql += " AND a.dt_operdate >= '" + rptQueryParamsModel.BeginDate + "'";
            vSql += " AND a.dt_operdate <= '" + rptQueryParamsModel.EndDate + "'";
            vSql += " order by a.dt_operdate desc";
            DataTable dtLog = _sysEmpRepository.DatabaseHelper.ExecuteQueryAsDataTable(vSql, CommandType.Text, null);
            return dtLog;
        }
        public List<BtExpensModel> GetAllExpens()
        {
            var expens = _sysEmpRepository.DatabaseHelper.GetAll<BtExpens>();
            var list = AutoMapper.Mapper.Map<List<BtExpensModel>>(expens);
            return list;
        }
        public bool SaveExpens(BtExpensModel bt)
        {
            var vLisSql = new Dictionary<string, DbParameter[]>();

            // The existence check on ch_no decides between insert and update below.
            var sql = "select * from selrofen_bt_expens where ch_no = '" + Quote(bt.No) + "'";

            var list = _sysEmpRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<BtExpens>(sql, CommandType.Text, null);

            var entity = AutoMapper.Mapper.Map<BtExpens>(bt);

            // The insert or update SQL comes from the registered mapping for BtExpens; the lookup
            // throws if the type is not registered.
            var mapping = EntityMappingCollection.Mappings[typeof(BtExpens).FullName];

            var insertSql = string.Empty;
            if (list == null || list.Count == 0)
            {
                insertSql = mapping.InsertSql;
            }
            else
            {
                insertSql = mapping.UpdateSql;
            }
            var parameters = _sysEmpRepository.GetParametersFromEntity(entity, insertSql);

            // The SQL text is the dictionary key, so a batch can hold each statement only once;
            // PadLeft(0) leaves the string unchanged.
            vLisSql.Add(insertSql + "".PadLeft(0, ' '), parameters);

            var vResult = _sysEmpRepository.DatabaseHelper.ExecuteNonQuery(vLisSql);

            return vResult;
        }

        /// <summary>
        /// Returns whether the number already exists and sets IsNameSame if the name does; the two
        /// checks are independent, so both can be true for different rows.
        /// </summary>
        public bool CheckNoSame(BtExpensModel bt, ref bool IsNameSame)
        {
            var sql = "select * from selrofen_bt_expens where vch_expens = '" + Quote(bt.Expens) + "'";
            var list = _sysEmpRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<BtExpens>(sql, CommandType.Text, null);
            if (list == null || list.Count == 0)
            {
                IsNameSame = false;
            }
            else
            {
                IsNameSame = true;
            }
            sql = "select * from selrofen_bt_expens where ch_no = '" + Quote(bt.No) + "'";
            list = _sysEmpRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<BtExpens>(sql, CommandType.Text, null);

            if (list == null || list.Count == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public bool DeleteExpens(BtExpensModel bt)
        {
            var sql = "delete from selrofen_bt_expens where ch_no = '" + Quote(bt.No) + "'";
            var list = _sysEmpRepository.DatabaseHelper.ExecuteNonQuery(sql, CommandType.Text, null);

            // True only when at least one row was deleted; a number that does not exist gives
            // false.
            return list > 0 ? true : false;
        }

        /// <summary>
        /// In this local client the mobile pay, server parameter and password members below return
        /// fixed values and never touch the database.
        /// </summary>
        public bool UpdateZFBKey(SysSettingModel.MobilePaySettingModel mobileSetting)
        {
            return false;
        }

        public SysSettingModel.MobilePaySettingModel GetZFBKey(string branchno)
        {
            return null;
        }

        public IList<ProviderModel> GetProvider()
        {

            var vSql = @"SELECT  ch_providerno AS Providerno ,
                     vch_providername AS Providername
                     FROM    t_st_provider";

            // The aliases Providerno and Providername must match ProviderModel's property names
            // for the mapper.
            var list = _sysEmpRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<ProviderModel>(vSql).ToList();
            
            return list;
        }

        public string GetWXParameter(string paraID)
        {
            return "";
        }

        public List<SysParameterModel> GetServerParaList()
        {
            return null;
        }

        public bool SaveBranchPara(List<SysParameterModel> list)
        {
            return false;
        }

        public int GetNotReadAffiche(string branchNo, string strOperID)
        {
            return 0;
        }

        public List<BranchProviderModel> GetBranchProviderList(string branchNo)
        {
            // The column name branchNo is compared as text, with quotes in the value doubled.
            var vSql = String.Format("Select * from selrofen_branch_provider where branchNo='{0}'", Quote(branchNo));

            var list = _sysEmpRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<BranchProviderModel>(vSql).ToList();

            return list;
        }
        /// <summary>
        /// 修改客戶端營業類型
        /// </summary>
        public bool UpdateClientDBusinessTypes(string branchNo, string posMode)
        {
            // Always reports success without changing anything.
            return true;
        }
 
        public int GetClientSMType(string branchNo)
        {
            return 0;
        }

        public string GetSaoMaoModelType()
        {
            return "";
        }

        public bool UpdateZalreNoId(SysSettingModel.MobilePaySettingModel mobileSetting)
        {
            return false;
        }

        public string GetPosPwd(string postNo, ref string strError)
        {
            return "";
        }

        public bool UpdatePosPwd(string postNo, string oldPwd, string newdPwd, ref string strError)
        {
            return false;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal; null stays null,
        /// which string concatenation turns into an empty string.
        /// </summary>
        private static string Quote(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }
    }
}
