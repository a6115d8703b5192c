/*
 * Provides one process-wide Entity Framework 6 context, built from DBHelper.ConnectionString,
 * whose entity mappings come from every configuration class in this assembly. Callers reach it
 * through Instance, then query through Set or run stored procedures through
 * ExecuteStoredProcedureList. That method turns result rows into tracked entities by passing each
 * one through AttachEntityToContext. On the output-parameter path it opens the connection itself
 * and does not close it, so later calls on the same shared context find it already open.
 */
using EVMETOR.Renbenor.Model;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using EVMETOR.Renbenor.DAL.EF.Mapping;
using System.Data;

namespace EVMETOR.Renbenor.DAL.EF
{
    /// <summary>数据基于 仓储 访问(Repository Pattern)实现</summary>
    public class EvmetorObjectContext : DbContext, IDbContext
    {
        #region Properties

        /// <summary>获取数据源访问上下文唯一实例（创建/获取实例）</summary>
        public static EvmetorObjectContext Instance
        {
            get
            {
                // The outer null check skips the lock once the instance exists; the inner check
                // under the lock stops two threads that both saw null from each creating a
                // context.
                if (_context == null)
                {
                    lock (_locker)
                    {
                        if (_context == null)
                        {
                            string connstr = DBHelper.ConnectionString;
                            // A blank configured connection string falls back to "default", which
                            // DbContext takes as a name to resolve rather than a full connection
                            // string.
                            if (string.IsNullOrWhiteSpace(DBHelper.ConnectionString))
                            {
                                connstr = "default";
                            }
                            _context = new EvmetorObjectContext(connstr);
                        }
                    }
                }
                // Every caller gets this same instance for the life of the process; nothing in
                // this class replaces or disposes it.
                return _context;
            }
        }

        /// <summary>获取 在此 ObjectContext 中对象的状态管理器</summary>
        public System.Data.Entity.Core.Objects.ObjectContext ObjectContext
        {
            // Reaches the underlying ObjectContext through IObjectContextAdapter, the same route
            // CreateDatabaseScript and the stored-procedure path use for ObjectContext-only
            // features.
            get { return ((System.Data.Entity.Infrastructure.IObjectContextAdapter)this).ObjectContext; }
        }

        #endregion

        public EvmetorObjectContext(string nameOrConnectionString) : base(nameOrConnectionString) { }

        #region Utilities

        /// <summary>配置系统自动生成模型时所使用的约定（DbModelBuilder 参数最终将构造获取一个BD模型OBject）</summary>
        /// <param name="modelBuilder">一个 DbModelBuilder 将通过应用于数据库的约定进行操作</param>
        protected override void OnModelCreating(System.Data.Entity.DbModelBuilder modelBuilder)
        {
            // Registers every EntityTypeConfiguration class in this assembly, such as
            // t_bd_supcust_itemMap, so a new mapping class only has to live here to take effect;
            // this runs when EF first builds the model.
            modelBuilder.Configurations.AddFromAssembly(typeof(EvmetorObjectContext).Assembly);

            base.OnModelCreating(modelBuilder);
        }

        /// <summary>附加模型实体到数据源上下文（重写了基类的方法 AttachEntityToContext）</summary>
        /// <typeparam name="TEntity">实体对象</typeparam>
        /// <param name="entity">实体对象</param>
        /// <returns>返回附加后的模型实体</returns>
        protected virtual TEntity AttachEntityToContext<TEntity>(TEntity entity) where TEntity : BaseEntity, new()
        {
            //navigation properties of loaded entities are not loaded until an entity is attached to the context
            TEntity alreadyAttached = Set<TEntity>().Local.Where(x => x == entity).FirstOrDefault();
            // Local is searched with ==; on a match the already tracked object is returned instead
            // of the argument, otherwise the argument is attached in the Unchanged state and
            // returned.
            if (alreadyAttached == null)
            {
                //attach new entity
                Set<TEntity>().Attach(entity);
                return entity;
            }
            //entity is already loaded.
            return alreadyAttached;
        }

        #endregion

        #region Methods

        /// <summary>生成数据库创建脚本</summary>
        /// <returns>返回数据库创建脚本详细字符信息</returns>
        public string CreateDatabaseScript()
        {
            // Builds DDL text from the current model mappings without running it against the
            // database.
            string scriptStr = ((System.Data.Entity.Infrastructure.IObjectContextAdapter)this).ObjectContext.CreateDatabaseScript();

            return scriptStr;
        }

        /// <summary>创建原始的SQL查询DbSet（容器）将为所有的实体类型返回原始的值</summary>
        /// <typeparam name="TEntity">一个实体模型对象类</typeparam>
        /// <returns>返回创建原始的SQL查询容器</returns>
        public new IDbSet<TEntity> Set<TEntity>() where TEntity : BaseEntity
        {
            // Hides DbContext.Set to return IDbSet and restrict TEntity to BaseEntity; calls
            // inside this class, such as those in AttachEntityToContext, bind to this version.
            return base.Set<TEntity>();
        }

        /// <summary>使用一个存储过程的 DbSet 返回实体</summary>
        /// <typeparam name="TEntity">数据模型实体类集合</typeparam>
        /// <param name="commandText">命令类型文本</param>
        /// <param name="parameters">格式化的SQL参数</param>
        /// <returns>返回一个存储过程的实体集合数据</returns>
        public IList<TEntity> ExecuteStoredProcedureList<TEntity>(string commandText, params object[] parameters)
            where TEntity : BaseEntity, new()
        {
            //add parameters to command
            bool hasOutputParameters = false;
            // Only DbParameter arguments can carry Output or InputOutput direction; plain values
            // passed in parameters never switch the method to the command path.
            if (parameters != null)
            {
                foreach (var p in parameters)
                {
                    var outParameter = p as DbParameter;
                    if (outParameter != null)
                    {
                        if (outParameter.Direction == System.Data.ParameterDirection.InputOutput ||
                            outParameter.Direction == System.Data.ParameterDirection.Output)
                            hasOutputParameters = true;
                    }
                }
            }

            var context = ((System.Data.Entity.Infrastructure.IObjectContextAdapter)this).ObjectContext;
            // Without output parameters the text goes through Database.SqlQuery, which runs it as
            // an ordinary SQL statement, so on this path commandText must be a full call such as
            // an EXEC statement with parameter placeholders, not a bare procedure name.
            if (!hasOutputParameters)
            {
                //查询时调用存储过程
                var result = this.Database.SqlQuery<TEntity>(commandText, parameters).ToList();
                for (int i = 0; i < result.Count; i++)
                    result[i] = AttachEntityToContext(result[i]);
                return result;
            }
            else
            {
                //更新时，调用存储过程
                var connection = this.Database.Connection;

                //Don't close the connection after command execution

                //open the connection for use
                if (connection.State == ConnectionState.Closed)
                    connection.Open();

                //create a command object
                using (var cmd = connection.CreateCommand())
                {
                    //command to execute
                    cmd.CommandText = commandText;
                    // With CommandType.StoredProcedure, commandText here is just the procedure
                    // name, so a caller has to pass different text depending on whether any output
                    // parameter is present.
                    cmd.CommandType = CommandType.StoredProcedure;

                    // move parameters to command object
                    if (parameters != null)
                        foreach (var p in parameters)
                            cmd.Parameters.Add(p);

                    //database call
                    var reader = cmd.ExecuteReader();
                    // Declared outside the try so it can still be returned after the finally block
                    // closes the reader.
                    List<TEntity> result;
                    try
                    {
                        // Translate maps reader columns to TEntity properties by name; closing the
                        // reader afterwards is also when SqlClient fills in output parameter
                        // values, which the caller reads back from its own DbParameter objects.
                        result = context.Translate<TEntity>(reader).ToList();
                        for (int i = 0; i < result.Count; i++)
                            result[i] = AttachEntityToContext(result[i]);
                    }
                    finally
                    {
                        //close reader
                        reader.Close();
                    }

                    return result;
                }
            }
        }

        #endregion

        #region Fields
        /// <summary>
        /// Guards only the first creation of _context in Instance.
        /// </summary>
        static object _locker = new object();

        /// <summary>
        /// Holds the shared context; it is assigned only inside Instance.
        /// </summary>
        private static EvmetorObjectContext _context = null;
        #endregion
    }
}
