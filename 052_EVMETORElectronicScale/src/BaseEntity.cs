/*
 * Gives entities an identity key and compares them by that key alone. Two instances are equal when
 * their keys are Equal, whatever their other fields or concrete types. A missing key is replaced
 * by a new Guid, and the setter rejects null, so an entity always has a key.
 */
using System;

namespace EVMETOR.ElectronicScale
{
    /// <summary>
    /// 基类
    /// </summary>
    public abstract class BaseEntity : IEntity
    {

        /// <summary>
        /// 构造函数
        /// </summary>
        protected BaseEntity()
            : this(null)
        {

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="key"></param>
        protected BaseEntity(object key)
        {
            // A null argument, including the one passed by the parameterless constructor, is
            // replaced by a fresh Guid.
            this.key = key;
            if (this.key == null)
            {
                this.key = NewKey();
            }
        }


        private object key;
        /// <summary>
        /// 基本的Key属性(主键,不可为null,可通过NewKey方法获取)
        /// </summary>
        public object Key
        {
            get { return key; }
            internal set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("Key", "The Key property cannot be set to null.");
                }
                key = value;
            }
        }


        /// <summary>
        /// 获取一个新的Key
        /// </summary>
        public static object NewKey()
        {
            return Guid.NewGuid();
        }

        /// <summary>
        /// 判断是否相等
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override bool Equals(object entity)
        {
            // Any non-entity or null argument gives false; otherwise the == operator below
            // decides.
            return (entity != null) && (entity is BaseEntity) && (this == (BaseEntity)entity);
        }



        /// <summary>
        /// 判断两个对象是否相等
        /// </summary>
        /// <param name="base1"></param>
        /// <param name="base2"></param>
        /// <returns></returns>
        public static bool operator ==(BaseEntity base1, BaseEntity base2)
        {
            if ((object)base1 == null && (object)base2 == null)
            {
                return true;
            }

            if ((object)base1 == null || (object)base2 == null)
            {
                return false;
            }

            // The keys are compared with Equals on the key objects. A boxed Guid matches the same
            // Guid but not a string of its digits. Two different subclasses with the same key
            // count as equal.
            if (!base1.Key.Equals(base2.Key))
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// 判断两个对象是否不等
        /// </summary>
        /// <param name="base1"></param>
        /// <param name="base2"></param>
        /// <returns></returns>
        public static bool operator !=(BaseEntity base1, BaseEntity base2)
        {
            return !(base1 == base2);
        }


        /// <summary>
        /// 取HashCode
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // The hash comes from the key, so entities that compare equal also hash alike.
            if (key != null)
            {
                return key.GetHashCode();
            }

            return 0;
        }
    }
}
