/*
 * Holds the name and phone of one delivery driver; CandaoOrder keeps a list of these in
 * orderDrivers. Both values start null and are stored unchanged.
 */
using Newtonsoft.Json;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.MeiTuan
{
  public class CandaoOrderDriver
  {
    private string m_name;
    private string m_phone;

    public CandaoOrderDriver()
    {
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

    public string phone
    {
      get
      {
        return this.m_phone;
      }
      set
      {
        this.m_phone = value;
      }
    }
  }
}
