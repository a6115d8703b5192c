/*
 * Query for subscribed item lists carrying a CreateTime string, a Substatus enum value and
 * IsAttachItems, a string flag defaulting to "0" that the inline note ties to fetching attached
 * properties.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item
{
    public class SubSrcItemListQuery:BaseQuery
    {
        private string m_createTime;

        public string CreateTime
        {
            get { return m_createTime; }
            set { m_createTime = value; }
        }
        public string IsAttachItems { get; set; } = "0";//是否查询附加属性

        private SubscribleItemStatus m_substatus;

        public SubscribleItemStatus Substatus
        {
            get { return m_substatus; }
            set { m_substatus = value; }
        }
    }
}
