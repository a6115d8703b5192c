/*
 * Holds a minimum and a maximum as integers that default to 0; nothing enforces min <= max, so a
 * reader must handle a reversed or unset pair itself.
 */
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.MeiTuan
{
  public class TimeLimit
  {
    private int m_min;
    private int m_max;

    public TimeLimit()
    {
    }

    public int min
    {
      get
      {
        return this.m_min;
      }
      set
      {
        this.m_min = value;
      }
    }

    public int max
    {
      get
      {
        return this.m_max;
      }
      set
      {
        this.m_max = value;
      }
    }
  }
}
