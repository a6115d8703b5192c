/*
 * Holds a time-of-day window as two raw strings with no parsing or ordering check; both stay null
 * until assigned, so readers must handle missing values.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.MeiTuan
{
  public class CandaoAvailableTime
  {
    private string m_beginTime;
    private string m_endTime;

    public CandaoAvailableTime()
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
