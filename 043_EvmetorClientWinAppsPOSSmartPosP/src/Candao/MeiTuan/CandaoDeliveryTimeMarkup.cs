/*
 * Holds one time-of-day surcharge tier: a time range and a markup amount, both as unparsed
 * strings. Parsing the range and the amount is left to whoever applies the rule.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.MeiTuan
{
  public class CandaoDeliveryTimeMarkup
  {
    private string m_timeRange;
    private string m_markupAmount;

    public CandaoDeliveryTimeMarkup()
    {
    }

    public string timeRange
    {
      get
      {
        return this.m_timeRange;
      }
      set
      {
        this.m_timeRange = value;
      }
    }

    public string markupAmount
    {
      get
      {
        return this.m_markupAmount;
      }
      set
      {
        this.m_markupAmount = value;
      }
    }
  }
}
