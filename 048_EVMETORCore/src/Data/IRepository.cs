using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace EVMETOR.Core.Data
{
    /// <summary>
    /// 使用SQL直接操作数据库的ORM
    /// </summary>
    public interface IRepository<T> where T : BaseEntity, new()
    {
        /// <summary>
        /// DatabaseHelper is settable, and the repository works through whichever helper is
        /// assigned. GetById takes an entity rather than a key. Batch Insert accepts any BaseEntity
        /// type E, not only T, plus an optional transaction.
        /// </summary>
        IDatabaseHelper DatabaseHelper { get; set; }
        /// <summary>
        /// 根据ID获得固定的
        /// </summary>
        T GetById(T entity);

        /// <summary>
        /// 插入记录
        /// </summary>
        Boolean Insert(T entity);
        /// <summary>
        /// 批量插入
        /// </summary>
        Boolean Insert<E>(IList<E> entities, IDbTransaction transaction = null) where E : BaseEntity;

        /// <summary>
        /// 更新记录
        /// </summary>
        Boolean Update(T entity);

        /// <summary>
        /// 删除记录
        /// </summary>
        Boolean Delete(T entity);

        /// <summary>
        /// 从实体得到Paras
        /// </summary>
        DbParameter[] GetParametersFromEntity(Object entity, String sql);
    }
}
