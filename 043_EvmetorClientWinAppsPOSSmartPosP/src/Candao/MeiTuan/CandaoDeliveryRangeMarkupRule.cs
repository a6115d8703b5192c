/*
 * Groups three kinds of delivery surcharge for one range: by distance, by time of day and by
 * weight. Each kind is a pair of an integer execute-type code and a list of tiers. The code is
 * stored as given, and its meaning is not decided here. The lists start null, so a rule may carry
 * any subset of the three kinds.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;	using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL;
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.MeiTuan
{
  public class CandaoDeliveryRangeMarkupRule
  {
    /// <summary>
    /// Defaults to 0 when never set, which cannot be told apart from an explicit 0; the same holds
    /// for the other two execute types.
    /// </summary>
    private int m_distanceExecuteType;
    private List<CandaoDeliveryDistanceMarkup> m_distanceMarkup;
    private int m_timeExecuteType;
    private List<CandaoDeliveryTimeMarkup> m_timeMarkup;
    private int m_weightExecuteType;
    private List<CandaoDeliveryWeightMarkup> m_weightMarkup;

    public CandaoDeliveryRangeMarkupRule()
    {
    }

    public int distanceExecuteType
    {
      get
      {
        return this.m_distanceExecuteType;
      }
      set
      {
        this.m_distanceExecuteType = value;
      }
    }

    public List<CandaoDeliveryDistanceMarkup> distanceMarkup
    {
      get
      {
        return this.m_distanceMarkup;
      }
      set
      {
        this.m_distanceMarkup = value;
      }
    }

    public int timeExecuteType
    {
      get
      {
        return this.m_timeExecuteType;
      }
      set
      {
        this.m_timeExecuteType = value;
      }
    }

    public List<CandaoDeliveryTimeMarkup> timeMarkup
    {
      get
      {
        return this.m_timeMarkup;
      }
      set
      {
        this.m_timeMarkup = value;
      }
    }

    public int weightExecuteType
    {
      get
      {
        return this.m_weightExecuteType;
      }
      set
      {
        this.m_weightExecuteType = value;
      }
    }

    public List<CandaoDeliveryWeightMarkup> weightMarkup
    {
      get
      {
        return this.m_weightMarkup;
      }
      set
      {
        this.m_weightMarkup = value;
      }
    }
  }
}
