/*
 * Carries one page of a query result of type M along with paging figures and error details, and is
 * marked for DataContract serialization. PageCount is computed from RecNum and PageSize, not
 * stored.
 */
using System;

namespace Microsoft.Common
{
  [System.Runtime.Serialization.DataContract]
  public class PaginationResult<M>
  {
	  #region 变量
    private M m_data;
    private object m_tag;
    private string m_errMessage;
    private Exception m_exception;
	 
    /// <summary>
    /// -1 means the total is not known, and PageCount then reports 0.
    /// </summary>
    private int m_recNum = -1;
    private int m_pageIndex = 1;
    private int m_pageSize = 10;

	  #endregion

    #region 构造函数
    public PaginationResult()
    { 
    }
    public PaginationResult(int _pageIndex, int _pageSize)
    {
      PageIndex = _pageIndex; PageSize = _pageSize;
    }
    #endregion
        
	  [System.Runtime.Serialization.DataMember]
    // 数据,视具体调用方实际类型定义
    public M Data { 
      get { return m_data; } 
      set { m_data = value; } 
    }
    [System.Runtime.Serialization.DataMember]
    // 额外数据
    public object Tag {
      get { return m_tag; }
      set { m_tag = value; }
    }
		
    [System.Runtime.Serialization.DataMember]
    // 取得总记录数
    public int RecNum {
      get { return m_recNum; }
      set { m_recNum = value; }
    }
    [System.Runtime.Serialization.DataMember]
    // 页码
    public int PageIndex {
      get { return m_pageIndex; }
      set { m_pageIndex = value; }
    }
    [System.Runtime.Serialization.DataMember]
    // 每页记录数
    public int PageSize {
      get { return m_pageSize; }
      set { m_pageSize = value; }
    }
    [System.Runtime.Serialization.DataMember]
    // 全部查询结果页数
    public int PageCount {
      get { 
        if (m_recNum >= 0)
        {
          // Integer and floating division agree only when RecNum is an exact multiple of PageSize;
          // otherwise one more page is added for the partial last page. For example, 25 records at
          // 10 per page compares 2 with 2.5, so it gives 3 pages, while 20 records gives 2.
          // PageSize must be nonzero once RecNum is 0 or more, or the integer division throws.
          if (m_recNum / m_pageSize
              == (m_recNum + 0.0) / (this.PageSize))
            return m_recNum / m_pageSize;
          else
            return m_recNum / m_pageSize + 1;
        }
        else
          return 0;
      }
      // Assigned values are discarded, so the getter always recomputes the page count.
      set{}
    }
    [System.Runtime.Serialization.DataMember]
    // 错误消息
    public string ErrMessage {
      get { return m_errMessage; }
      set { m_errMessage = value; }
    }
    // 异常
    public Exception Exception {
      get { return m_exception; }
      set { m_exception = value; }
    }
  }
}
