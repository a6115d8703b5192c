/*
 * Serializable dish with two plain numbers and three virtual strings; DCBDish reads VchDishname
 * from it.
 */
using System;


namespace EVMETOR.Mobile.Common.ServiceModel
{
	[Serializable]
	public class Dish
	{
        public string DishNo { get; set; }
        public string DCBNo { get; set; }
        public virtual string ChDishno { get; set; }
		public virtual string VchDishname { get; set; }
		public virtual string VchSpec { get; set; }
	}
}
