/*
 * Holds one memo record for a bill and table: two ids, print text, an added price, two quantities,
 * several string flags, and an IsNew marker.
 */
using System;


namespace EVMETOR.Mobile.Common.ServiceModel
{
	[Serializable]
	public class DCBDishMemo
	{
		public virtual string ChBillno { get; set; }
		public virtual string ChTableno { get; set; }
		public virtual int IntId { get; set; }
		public virtual int IntPmId { get; set; }
		public virtual string VchPrintMemo { get; set; }
		public virtual decimal NumPriceAdd { get; set; }
		public virtual decimal NumNum { get; set; }
		public virtual decimal NumBack { get; set; }
		public virtual string ChHand { get; set; }
		public virtual string ChQtyflag { get; set; }
		public virtual string ChNo { get; set; }
		public virtual string ChUpflag { get; set; }
		public virtual string ChType { get; set; }
		public virtual string ChMaterialflag { get; set; }
		public virtual bool IsNew { get; set; }
	}
}
