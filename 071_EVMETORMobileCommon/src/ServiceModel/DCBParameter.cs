/*
 * Parameter record whose VchType is set to "DCB" by the constructor and may be overwritten
 * afterwards.
 */
namespace EVMETOR.Mobile.Common.ServiceModel
{
	public class DCBParameter
	{
		public DCBParameter()
		{
			VchType = "DCB";
		}
		public virtual string VchParameter { get; set; }
		public virtual string VchValue { get; set; }
		public virtual string VchExplain { get; set; }
		public virtual string VchType { get; set; }
	}
}
