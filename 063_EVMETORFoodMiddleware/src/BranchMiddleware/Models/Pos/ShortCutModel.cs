/*
 * Carries one button's shortcut setting: its name, description, current and default shortcut, a
 * value field for each, and a UseType. Every field is a string, including the two whose names
 * start with Int.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos
{
    [Serializable]
	public class ShortCutModel
	{

		public virtual string VchBtnName { get; set; }
		public virtual string ChFuncDesc { get; set; }
		public virtual string ChCurrentShortCut { get; set; }
		public virtual string IntCurrentShortCutV { get; set; }
		public virtual string ChDefaultShortCut { get; set; }
		public virtual string IntDefaultShortCutV { get; set; }
		public virtual string UseType { get; set; }

	}
}
