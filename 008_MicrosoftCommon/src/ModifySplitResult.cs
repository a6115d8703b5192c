using System;
using System.Collections.Generic;

namespace Microsoft.Common
{
    /// <summary>
    /// 按修改状态拆分后的列表（新增、修改、删除）
    /// </summary>
    public class ModifySplitResult<T> where T : class
    {
        private List<T> m_newList = new List<T>();
        private List<T> m_updateList = new List<T>();
        private List<T> m_deleteList = new List<T>();

        public List<T> NewList {
            get { return m_newList; }
        }
        public List<T> UpdateList {
            get { return m_updateList; }
        }
        public List<T> DeleteList {
            get { return m_deleteList; }
        }
    }
}
