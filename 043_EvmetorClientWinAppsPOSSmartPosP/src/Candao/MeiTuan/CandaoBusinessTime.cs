/*
 * Carries a begin and end time as plain strings. CandaoDeliveryRange reuses it for its list of
 * delivery times, and CandaoBusinessTimePro reuses it as its single time window. No value is
 * parsed, ordered or checked, and both start out null.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.MeiTuan
{
  public class CandaoBusinessTime
  {
    private string m_beginTime;
    private string m_endTime;

    public CandaoBusinessTime()
    {
    }

    public string beginTime
    {
      get
      {
        return this.m_beginTime;
      }
      set
      {
        this.m_beginTime = value;
      }
    }

    public string endTime
    {
      get
      {
        return this.m_endTime;
      }
      set
      {
        this.m_endTime = value;
      }
    }
  }
}
