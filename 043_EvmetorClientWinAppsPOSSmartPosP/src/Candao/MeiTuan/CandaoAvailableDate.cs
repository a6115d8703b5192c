/*
 * Holds a date window as two unparsed strings; nothing here checks their format or that beginDate
 * comes before endDate, so consumers must parse and validate them.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.MeiTuan
{
  public class CandaoAvailableDate
  {
    private string m_beginDate;
    private string m_endDate;

    public CandaoAvailableDate()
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
  }
}
