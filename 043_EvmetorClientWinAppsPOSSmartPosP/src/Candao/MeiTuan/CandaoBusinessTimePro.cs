/*
 * Combines a date range, a weeks string and one CandaoBusinessTime into a single schedule record;
 * all four members start null and are stored exactly as given.
 */
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.MeiTuan
{
  public class CandaoBusinessTimePro
  {
    private string m_beginDate;
    private string m_endDate;
    /// <summary>
    /// Kept as one opaque string; its format is not interpreted anywhere in this class.
    /// </summary>
    private string m_weeks;
    /// <summary>
    /// A single time window, not a list as in CandaoDeliveryRange.deliveryTimes; callers need a
    /// null check before reading its beginTime or endTime.
    /// </summary>
    private CandaoBusinessTime m_times;

    public CandaoBusinessTimePro()
    {
    }

    public string beginDate
    {
      get
      {
        return this.m_beginDate;
      }
      set
      {
        this.m_beginDate = value;
      }
    }

    public string endDate
    {
      get
      {
        return this.m_endDate;
      }
      set
      {
        this.m_endDate = value;
      }
    }

    public string weeks
    {
      get
      {
        return this.m_weeks;
      }
      set
      {
        this.m_weeks = value;
      }
    }

    public CandaoBusinessTime times
    {
      get
      {
        return this.m_times;
      }
      set
      {
        this.m_times = value;
      }
    }
  }
}
