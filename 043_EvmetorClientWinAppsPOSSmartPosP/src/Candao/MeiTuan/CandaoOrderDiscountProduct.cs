/*
 * Identifies one product a discount covers by pid and subPid, with its name, quantity and price.
 * Quantity is a float, so fractional amounts are kept. Nothing ties price to num, and all strings
 * start null.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.MeiTuan
{
  public class CandaoOrderDiscountProduct
  {
    private string m_pid;
    private string m_subPid;
    private string m_name;
    private float m_num;
    private float m_price;

    public CandaoOrderDiscountProduct()
    {
    }

    public string pid
    {
      get
      {
        return this.m_pid;
      }
      set
      {
        this.m_pid = value;
      }
    }

    public string subPid
    {
      get
      {
        return this.m_subPid;
      }
      set
      {
        this.m_subPid = value;
      }
    }

    public string name
    {
      get
      {
        return this.m_name;
      }
      set
      {
        this.m_name = value;
      }
    }

    public float num
    {
      get
      {
        return this.m_num;
      }
      set
      {
        this.m_num = value;
      }
    }

    public float price
    {
      get
      {
        return this.m_price;
      }
      set
      {
        this.m_price = value;
      }
    }
  }
}
