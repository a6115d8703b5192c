using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL.EF
{
    /// <summary>数据源访问上下文</summary>
    public interface IDbContext
    {
        IDbSet<TEntity> Set<TEntity>() where TEntity : BaseEntity;

        int SaveChanges();

        Database Database { get; }
    }

    /// <summary>实体仓储</summary>
    public interface IRepository<T> where T : BaseEntity
    {
        T GetById(object id);

        void Insert(T entity);

        void Update(T entity);

        void Delete(T entity);

        IQueryable<T> Table { get; }

        IList<TElement> SqlQuery<TElement>(string sql, params object[] parameters);
    }

    /// <summary>基于 Entity Framework 的实体仓储</summary>
    public class EfRepository<T> : IRepository<T> where T : BaseEntity
    {
        private readonly IDbContext _context;

        public EfRepository(IDbContext context)
        {
            this._context = context;
        }

        private IDbSet<T> Entities
        {
            get { return this._context.Set<T>(); }
        }

        public T GetById(object id)
        {
            // A composite key comes as an array of its values (the start passes new object[] { "1001" }).
            return this.Entities.Find(id as object[] ?? new[] { id });
        }

        public void Insert(T entity)
        {
            this.Entities.Add(entity);
            this._context.SaveChanges();
        }

        public void Update(T entity)
        {
            this._context.SaveChanges();
        }

        public void Delete(T entity)
        {
            this.Entities.Remove(entity);
            this._context.SaveChanges();
        }

        public IQueryable<T> Table
        {
            get { return this.Entities; }
        }

        public IList<TElement> SqlQuery<TElement>(string sql, params object[] parameters)
        {
            return this._context.Database.SqlQuery<TElement>(sql, parameters).ToList();
        }
    }
}
