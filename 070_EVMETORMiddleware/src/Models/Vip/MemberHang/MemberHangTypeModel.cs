/*
 * Holds a type's number, name and area as three settable strings with no logic.
 */
using System;
namespace EVMETOR.Middleware.Models.Vip.MemberHang
{
	[Serializable]
     public class MemberHangTypeModel
	{
		#region Model
		public virtual string Typeno{ get; set; }
		public virtual string Typename{ get; set; }
		public virtual string Area{ get; set; }
		#endregion Model
		
	}
}
