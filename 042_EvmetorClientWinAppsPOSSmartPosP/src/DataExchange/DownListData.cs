/*
 * Carries the settings for one batch of downloaded data as plain get/set properties, with no
 * checks on any value.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.DataExchange
{
   public class DownListData
    {
       private string m_dataName;
       private string m_url;
       private int m_startId;
       private string m_saveTablename;
       /// <summary>
       /// Defaults to 5000, so an instance whose RequestCount is never set still reports that
       /// figure, while StartId starts at 0 and the strings at null.
       /// </summary>
       private int m_requestCount = 5000;
       public DownListData()
       {
       }

       public string DataName
       {
           get { return this.m_dataName; }
           set { this.m_dataName = value; }
       } 
       public string Url
       {
           get { return this.m_url; }
           set { this.m_url = value; }
       }

        public int StartId
       {
           get { return this.m_startId; }
           set { this.m_startId = value; }
       }
       public int RequestCount
       {
           get { return this.m_requestCount; }
           set { this.m_requestCount = value; }
       }
       public string SaveTablename
       {
           get { return this.m_saveTablename; }
           set { this.m_saveTablename = value; }
       }
    }
}
