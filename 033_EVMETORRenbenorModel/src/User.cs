/*
 * Pairs an integer ID with a name through the ID and Name properties over private fields. The
 * parameterless constructor leaves ID at 0 and Name null, while the second constructor sets both.
 */
using System;

namespace EVMETOR.Renbenor.Model
{
    [Serializable]
    public class User
    {
        #region 构造函数

        public User()
        { }

        /// <summary>
        /// 带参数构造函数
        /// </summary>
        /// <param name="id">业务ID</param>
        /// <param name="name">业务名称</param>
        public User(int id, string name)
        {
            // this. separates the fields from the parameters that share their names.
            this.id = id;
            this.name = name;
        }

        #endregion 构造函数

        #region 属性成员

        private int id;

        private string name;

        /// <summary>
        /// 业务ID
        /// </summary>
        public int ID
        {
            set { id = value; }
            get { return id; }
        }

        /// <summary>
        /// 业务名称
        /// </summary>
        public string Name
        {
            set { name = value; }
            get { return name; }
        }

        #endregion 属性成员
    }
}
