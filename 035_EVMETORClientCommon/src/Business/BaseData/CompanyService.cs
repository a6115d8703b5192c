/*
 * Reads company and operator records from the local item data file through one
 * LocalRepository<SysCompany> created in the constructor. It maps the entities to models with
 * AutoMapper's static Mapper, which must already hold maps for SysCompany and SysOperator when
 * these methods run. Dispose releases the helper as a PGSqlHelper only when ClientType is not "0".
 */
using System;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.Sys;
using AutoMapper;
using EVMETOR.Core.Data;
using EVMETOR.Middleware.Services.Sys;
using System.Data;
using EVMETOR.Client.Common.Business.BaseData;
using EVMETOR.Core;

namespace EVMETOR.Client.Common.Business.BaseData
{
    public class CompanyService : ICompanyService, IDisposable
    {
        IRepository<SysCompany> _companyRepository = null;

        public CompanyService()
        {
            _companyRepository = new LocalRepository<SysCompany>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
        }

        public SysCompanyModel GetCompany(string branchNo)
        {
            // GetById receives a new SysCompany whose only set field is the branch number, which
            // serves as the lookup key.
            SysCompany entity = _companyRepository.GetById(new SysCompany() { ChBranchno = branchNo });
            SysCompanyModel model = Mapper.Map<SysCompany, SysCompanyModel>(entity);
            return model;
        }

        /// <summary>
        /// 获取收银员信息
        /// </summary>
        /// <param name="operID"></param>
        /// <returns></returns>
        public OperatorModel GetOper(string operID)
        {
            // Doubling single quotes keeps operID inside the SQL string literal, so O'Neil becomes
            // 'O''Neil'. A null operID concatenates as an empty string and therefore matches only
            // an empty vch_operID.
            string sql = @"Select * from selrofen_sys_operator where vch_operID = '" + (operID == null ? null : operID.Replace("'", "''")) + "'";
            var master = _companyRepository.DatabaseHelper.ExecuteQueryAsList<SysOperator>(sql, CommandType.Text);
            // No match returns null. When several operators share the ID, only the first row is
            // mapped.
            if (master == null || master.Count == 0) return null;
            var model = Mapper.Map<SysOperator, OperatorModel>(master[0]);
            return model;
        }


        public void Dispose()
        {
            if (ClientConfig.Current.ClientType != "0")
            {
                (_companyRepository.DatabaseHelper as EVMETOR.Middleware.Data.PGSqlHelper).Dispose();
            }

        }
    }
}
