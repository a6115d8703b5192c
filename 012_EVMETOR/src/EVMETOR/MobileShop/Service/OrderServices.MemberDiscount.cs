/*
 * Applies member pricing to the dishes of a temporary order, and separately applies a marketing
 * discount project. CalcMemberDiscount runs its passes in order. First comes a plus-member plan
 * when the member's plus membership is active, and that path ends the method. Otherwise it applies
 * branch special dish prices, then one pass chosen by the member type's Favourable code. Most
 * passes walk each table's dishes through GetNormalOrderDishesForPriceYH and skip dishes whose
 * ChSpecialflagM is set to anything but "N", so a dish priced by an earlier pass is left as it is.
 * verifyMemberDay decides which plan marketing number is read, and InitUseMarketingDisProject
 * resets matched dishes to NumPriceOrg1 and logs the discount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using JalviNo.Dinner.MobileShop.ClientService;
using System.Web;
using EVMETOR.Core;
using EVMETOR.Client.Common;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Vip;
using Newtonsoft.Json;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Hardware;
using EVMETOR.Middleware.Models.Pos;

namespace EVMETOR.MobileShop.Service
{
	/// <summary>
	/// [订单]——接口实现类
	/// </summary>
	public partial class OrderServices : IOrderServices, IBaseBusiness
	{
		#region
		/// <summary>
		/// 计算会员折扣
		/// </summary>
		/// <param name="CurrentMember">当前会员</param>
		/// <param name="Order">当前订单</param>
		private bool CalcMemberDiscount(VipMemberModel CurrentMember, OrderTempMasterModel Order, ref string errMsg)
		{
			// Returns true when pricing finishes, including the plus-member early exit. It returns
			// false with errMsg set when any step throws, and false with errMsg still empty when a
			// Favourable "1" member type has no type number. The member and the order's dishes are
			// changed in place.
			EVMETOR.Middleware.Logger.WriteMobileShopLog(string.Format("CalcMemberDiscount : memberNo:{0}", CurrentMember.Memberno));

			bool reVal = false;
			errMsg = string.Empty;
			try
			{

				// service is created without an address and hqservice at the configured server
				// address; plan data comes only from hqservice, while branch special dishes come
				// from both.
				var service = ServiceProxy.Create<ISpecialDishService>();
				var hqservice = ServiceProxy.Create<ISpecialDishService>(ClientConfig.Current.ServerAddress);

				string typeNo = "Z" + (CurrentMember.MType.Typeno).Trim();
				string typeNo2 = (CurrentMember.MType.Typeno).Trim();

				// The plan is fetched before the checks below, so this call is made even for a
				// member whose PMID is empty.
				PlusMemberTypeModel pmType = hqservice.GetPMType(CurrentMember.PMID);

				bool allPlusPrice = false;
				// Plus pricing needs all four: a PMID, an expiry later than now, a status other
				// than "N" and a plan found on the server. allPlusPrice then makes the method
				// return right after this block.
				if (CurrentMember.PMID != "" && CurrentMember.InvalidTime > DateTime.Now && CurrentMember.Status != "N" && pmType != null)
				{
					allPlusPrice = true;
					// On a member day, types 2 and 3 read the plan's MarketingNOMD; otherwise they
					// read MarketingNO. Type 1 runs the same either way.
					bool verifyday = verifyMemberDay(pmType);
					if (verifyday)
					{
						if (pmType.preferentialType == "1")
						{
							Order.Tables.ToList().ForEach(x =>
							{
								GetNormalOrderDishesForPriceYH(x.OrderDishes).ToList().ForEach(d =>
								{
									if (!String.IsNullOrEmpty(d.ChSpecialflagM) && d.ChSpecialflagM != "N")
									{
										return;
									}
									// The discount is reset to 100 before member pricing, and the
									// current special flag is kept in RenbenorSpecFlag.
									d.IntDiscount = 100;

									d.RenbenorSpecFlag = d.ChSpecialflag;

									if (!string.IsNullOrEmpty(d.VchSpec))
									{
										// SingleOrDefault throws if two specs trim to the same
										// name, and the outer catch then fails the whole
										// calculation.
										EVMETOR.Middleware.Models.BaseData.DishSpecModel dispecs = d.Dish.DishSpecs
										   .Where(p => p.VchSpec.Trim().Equals(d.VchSpec.Trim())).SingleOrDefault();
										if (dispecs != null)
										{
											// The spec's member price wins unless it parses to 0:
											// NumMPrice1 "0" with NumPrice1 "28" gives NumMPrice
											// 28. A dish with no VchSpec keeps whatever NumMPrice
											// it already had.
											d.NumMPrice = (dispecs.NumMPrice1).TryDec() == 0 ? (dispecs.NumPrice1).TryDec() : (dispecs.NumMPrice1.TryDec());
										}
										else
										{
											Logger.Error("会员刷卡异常：品项信息缺失（规格数据问题）", new Exception(), true);
											d.NumMPrice = 0;
										}
									}

									// A special-price dish keeps its current price unless the
									// member price is set and strictly lower; when it is not lower the
									// member flag is cleared so a later pass may still price it.
									if ("Y".Equals(d.ChSpecialflag))
									{//特价菜，判断规格大小，取大规格
										// E.g. NumPrice 30: NumMPrice 25 gives price 25 and
										// IfMemberPrice true, while NumMPrice 0 or 35 keeps 30 and
										// clears the member flags.
										if (d.NumMPrice <= 0 || d.NumMPrice >= d.NumPrice)
										{
											d.NumPrice = d.NumPrice;
											d.ChSpecialflag = "Y";
											d.ChSpecialflagM = "N";
											d.IfMemberPrice = false;
										}
										else
										{
											d.NumPrice = d.NumMPrice;
											d.ChSpecialflag = "Y";
											d.ChSpecialflagM = "Y";
											d.IfMemberPrice = true;
										}
									}
									else
									{
										// A regular dish takes any positive member price as both
										// current and original price, and from then on counts as a
										// special dish flagged member-priced.
										if (d.NumMPrice > 0)
										{
											d.NumPrice = d.NumMPrice;
											d.NumPriceOrg = d.NumMPrice;
											d.ChSpecialflag = "Y";
											d.ChSpecialflagM = "Y";
											d.IfMemberPrice = true;
										}
									}
								});
							});

						}
						if (pmType.preferentialType == "2")
						{
							// Dish-type discounts of the member-day plan; if several entries share
							// a type, FirstOrDefault uses the first.
							var discountP = hqservice.GetPMDiscount(pmType.MarketingNOMD);
							Order.Tables.ToList().ForEach(x =>
							{
								GetNormalOrderDishesForPriceYH(x.OrderDishes).ToList().ForEach(d =>
								{
									// Type 2 gives every eligible dish, including ones already
									// member-priced, the plan's discount of its dish type and marks
									// it member-handled; a dish whose type the plan lacks is left.
									var typeDiscount = discountP.FirstOrDefault(s => s.DishTypeNO == d.Dish.ChTypeno);
									if (typeDiscount == null) return;
									d.IntDiscount = typeDiscount.Discount;
									d.ChSpecialflagM = "Y";
								});
							});
						}
						if (pmType.preferentialType == "3")
						{
							// Member-day special prices, matched to dishes by dish number below.
							var specialP = hqservice.GetPMSpecial(pmType.MarketingNOMD);
							Order.Tables.ToList().ForEach(x =>
							{
								GetNormalOrderDishesForPriceYH(x.OrderDishes).ToList().ForEach(d =>
								{
									if (!String.IsNullOrEmpty(d.ChSpecialflagM) && d.ChSpecialflagM != "N")
									{
										return;
									}
									// SingleOrDefault throws when the plan lists one dish number
									// twice, which fails the calculation.
									EVMETOR.Middleware.Models.Pos.DishSpecialModel specDishModel = specialP.SingleOrDefault(s => s.DishNo == d.ChDishno);
									if (specDishModel != null)
									{
										d.NumPrice = specDishModel.MemberPrice;
										d.NumPriceOrg = specDishModel.MemberPrice;
										d.ChSpecialflag = "Y";
										d.ChSpecialflagM = "Y";
										d.IfMemberPrice = true;
									}
								});
							});
						}
					}
					else
					{
						// Not a member day: the same three preferential types as above, with the
						// plan's regular MarketingNO used for types 2 and 3.
						if (pmType.preferentialType == "1")
						{
							Order.Tables.ToList().ForEach(x =>
							{
								GetNormalOrderDishesForPriceYH(x.OrderDishes).ToList().ForEach(d =>
								{
									if (!String.IsNullOrEmpty(d.ChSpecialflagM) && d.ChSpecialflagM != "N")
									{
										return;
									}
									d.IntDiscount = 100;
									d.RenbenorSpecFlag = d.ChSpecialflag;

									if (!string.IsNullOrEmpty(d.VchSpec))
									{
										EVMETOR.Middleware.Models.BaseData.DishSpecModel dispecs = d.Dish.DishSpecs
											.Where(p => p.VchSpec.Trim().Equals(d.VchSpec.Trim())).SingleOrDefault();
										if (dispecs != null)
										{
											d.NumMPrice = (dispecs.NumMPrice1).TryDec() == 0 ? (dispecs.NumPrice1).TryDec() : (dispecs.NumMPrice1.TryDec());
										}
										else
										{
											Logger.Error("会员刷卡异常：品项信息缺失（规格数据问题）", new Exception(), true);
											d.NumMPrice = 0;
										}
									}

									if ("Y".Equals(d.ChSpecialflag))
									{//特价菜，判断规格大小，取大规格
										if (d.NumMPrice <= 0 || d.NumMPrice >= d.NumPrice)
										{
											d.NumPrice = d.NumPrice;
											d.ChSpecialflag = "Y";
											d.ChSpecialflagM = "N";
											d.IfMemberPrice = false;
										}
										else
										{
											d.NumPrice = d.NumMPrice;
											d.ChSpecialflag = "Y";
											d.ChSpecialflagM = "Y";
											d.IfMemberPrice = true;
										}
									}
									else
									{
										if (d.NumMPrice > 0)
										{
											d.NumPrice = d.NumMPrice;
											d.NumPriceOrg = d.NumMPrice;
											d.ChSpecialflag = "Y";
											d.ChSpecialflagM = "Y";
											d.IfMemberPrice = true;
										}
									}
								});
							});

						}
						if (pmType.preferentialType == "2")
						{
							var discountP = hqservice.GetPMDiscount(pmType.MarketingNO);
							Order.Tables.ToList().ForEach(x =>
							{
								GetNormalOrderDishesForPriceYH(x.OrderDishes).ToList().ForEach(d =>
								{
									var typeDiscount = discountP.FirstOrDefault(s => s.DishTypeNO == d.Dish.ChTypeno);
									if (typeDiscount == null) return;
									d.IntDiscount = typeDiscount.Discount;
									d.ChSpecialflagM = "Y";
								});
							});
						}
						if (pmType.preferentialType == "3")
						{
							var specialP = hqservice.GetPMSpecial(pmType.MarketingNO);
							Order.Tables.ToList().ForEach(x =>
							{
								GetNormalOrderDishesForPriceYH(x.OrderDishes).ToList().ForEach(d =>
								{
									if (!String.IsNullOrEmpty(d.ChSpecialflagM) && d.ChSpecialflagM != "N")
									{
										return;
									}
									var specDishModel = specialP.SingleOrDefault(s => s.DishNo == d.ChDishno);
									if (specDishModel != null)
									{
										d.NumPrice = specDishModel.MemberPrice;
										d.NumPriceOrg = specDishModel.MemberPrice;
										d.ChSpecialflag = "Y";
										d.ChSpecialflagM = "Y";
										d.IfMemberPrice = true;
									}
								});
							});
						}
					}
				}

				// Plus members stop here with true even when preferentialType matched none of "1",
				// "2" and "3" and no dish changed.
				if (allPlusPrice)
				{
					return true;
				}

				// Branch special dishes from the local and server services are merged; Union drops
				// duplicates as the model's equality defines them.
				var temp = service.GetAllSpecialDish((ClientConfig.Current.BranchNo)).ToList().Union(hqservice.GetAllSpecialDish((ClientConfig.Current.BranchNo))).ToList();

				if (temp.ToList().Count() > 0)
				{
					Order.Tables.ToList().ForEach(x =>
					{
						GetNormalOrderDishesForPriceYH(x.OrderDishes).ToList().ForEach(d =>
						{
							if (!String.IsNullOrEmpty(d.ChSpecialflagM) && d.ChSpecialflagM != "N")
							{
								return;
							}
							// A dish number listed twice in the merged list makes SingleOrDefault
							// throw and fails the calculation. A matched dish takes MemberPrice as
							// both its current and original price.
							var spec = temp.SingleOrDefault(s => s.DishNo == d.ChDishno);
							if (spec != null)
							{
								d.NumPrice = spec.MemberPrice;
								d.NumPriceOrg = spec.MemberPrice;
								d.ChSpecialflag = "Y";
								d.ChSpecialflagM = "Y";
								d.IfMemberPrice = true;
							}
						});
					});
				}

				//如果优惠类型为普通菜价
				if (CurrentMember.MType.Favourable == "1")
				{
					// An empty type number returns false without errMsg, and any special pricing
					// applied above stays on the dishes.
					if (string.IsNullOrEmpty(CurrentMember.MType.Typeno))
					{
						return reVal;
					}
					Order.Tables.ToList().ForEach(x =>
					{
						// Only this pass also drops dishes marked isPlusPrice.
						FilterPlusPrice(GetNormalOrderDishesForPriceYH(x.OrderDishes)).ToList().ForEach(d =>
						{
							if (!String.IsNullOrEmpty(d.ChSpecialflagM) && d.ChSpecialflagM != "N")
							{
								return;
							}

							d.IntDiscount = 100;

							d.RenbenorSpecFlag = d.ChSpecialflag;

							if (!string.IsNullOrEmpty(d.VchSpec))
							{
								var dispecs = d.Dish.DishSpecs
									.Where(p => p.VchSpec.Trim().Equals(d.VchSpec.Trim())).SingleOrDefault();
								if (dispecs != null)
								{
									d.NumMPrice = (dispecs.NumMPrice1).TryDec() == 0 ? (dispecs.NumPrice1).TryDec() : (dispecs.NumMPrice1.TryDec());
								}
								else
								{
									Logger.Error("会员刷卡异常：品项信息缺失（规格数据问题）", new Exception(), true);
									d.NumMPrice = 0;
								}

							}

							if ("Y".Equals(d.ChSpecialflag))
							{
								//特价菜，判断规格大小，取大规格
								if (d.NumMPrice <= 0 || d.NumMPrice >= d.NumPrice)
								{
									d.NumPrice = d.NumPrice;
									d.ChSpecialflag = "Y";
									d.ChSpecialflagM = "N";
									d.IfMemberPrice = false;
								}
								else
								{
									d.NumPrice = d.NumMPrice;
									d.ChSpecialflag = "Y";
									d.ChSpecialflagM = "Y";
									d.IfMemberPrice = true;
								}
							}
							else
							{
								if (d.NumMPrice > 0)
								{
									d.NumPrice = d.NumMPrice;
									d.NumPriceOrg = d.NumMPrice;
									d.ChSpecialflag = "Y";
									d.ChSpecialflagM = "Y";
									d.IfMemberPrice = true;
								}
							}
						});
					});
				}
				//如果优惠类型为折扣优惠
				else if (CurrentMember.MType.Favourable == "2")
				{
					// Favourable "2" works on every dish of every table, unfiltered. A dish whose
					// Dish.ChDiscount is true keeps its IntDiscount and is marked member-priced;
					// any other dish goes back to 100 with IfMemberPrice false.
					Order.Tables.ToList().ForEach(d =>
					{
						foreach (OrderDishModel model in d.OrderDishes)
						{
							model.IntDiscount = model.Dish.ChDiscount.IsTrue() ? model.IntDiscount : 100;
							model.IfMemberPrice = model.Dish.ChDiscount.IsTrue();
						}
					});
				}
				//如果优惠类型为按菜价打折
				else if (CurrentMember.MType.Favourable == "3")
				{
					//会员默认折扣
					DisprojectMasterModel memberdis = null;
					bool useMember = false;
					var memberdisservice = ServiceProxy.Create<IDiscountProjectService>(ClientConfig.Current.ServerAddress);

					// The member's discount project comes from the server. When one is found, its
					// number is stored on the member and the dishes get the same member-price pass
					// as type 1.
					memberdis = memberdisservice.GetMemberDiscount(CurrentMember);

					if (memberdis != null)
					{
						CurrentMember.VipMemberDiscountProjectNo = memberdis.Projectno;
						Order.Tables.ToList().ForEach(x =>
						{
							GetNormalOrderDishesForPriceYH(x.OrderDishes).ToList().ForEach(d =>
							{
								if (!String.IsNullOrEmpty(d.ChSpecialflagM) && d.ChSpecialflagM != "N")
								{
									return;
								}
								d.IntDiscount = 100;
								d.RenbenorSpecFlag = d.ChSpecialflag;
								if (!string.IsNullOrEmpty(d.VchSpec))
								{
									var dispecs = d.Dish.DishSpecs
										.Where(p => p.VchSpec.Trim().Equals(d.VchSpec.Trim())).SingleOrDefault();
									if (dispecs != null)
									{
										d.NumMPrice = (dispecs.NumMPrice1).TryDec() == 0 ? (dispecs.NumPrice1).TryDec() : (dispecs.NumMPrice1.TryDec());
									}
									else
									{
										Logger.Error("会员刷卡异常：品项信息缺失（规格数据问题）", new Exception(), true);
										d.NumMPrice = 0;
									}
								}
								if ("Y".Equals(d.ChSpecialflag))
								{//特价菜，判断规格大小，取大规格
									if (d.NumMPrice <= 0 || d.NumMPrice >= d.NumPrice)
									{
										d.NumPrice = d.NumPrice;
										d.ChSpecialflag = "Y";
										d.ChSpecialflagM = "N";
										d.IfMemberPrice = false;
									}
									else
									{
										d.NumPrice = d.NumMPrice;
										d.ChSpecialflag = "Y";
										d.ChSpecialflagM = "Y";
										d.IfMemberPrice = true;
									}
								}
								else
								{
									if (d.NumMPrice > 0)
									{
										d.NumPrice = d.NumMPrice;
										d.NumPriceOrg = d.NumMPrice;
										d.ChSpecialflag = "Y";
										d.ChSpecialflagM = "Y";
										d.IfMemberPrice = true;
									}
								}

							});
						});
					}

					if (!useMember)
					{
						IDiscountProjectService service1;
						IList<DiscountProjectModel> DisProjectList;
						DiscountProjectModel project = null;
						service1 = ServiceProxy.Create<IDiscountProjectService>();
						DisProjectList = service1.GetAllDiscountProject(true);
						// The member type's project is looked up among all discount projects from
						// the local service by trimmed Projectno. SingleOrDefault throws if two
						// projects share that number.
						project = DisProjectList.Where(p => p.ProjectNo == CurrentMember.MType.Projectno.Trim()).SingleOrDefault();
						if (project != null)
						{
							// Dishes already priced by the pass above are filtered out by
							// IfMemberPrice or skipped by ChSpecialflagM, so only the rest are
							// priced here.
							Order.Tables.ToList().ForEach(x =>
							{
								GetNormalOrderDishesForPriceYH(x.OrderDishes).ToList().ForEach(d =>
								{
									if (!String.IsNullOrEmpty(d.ChSpecialflagM) && d.ChSpecialflagM != "N")
									{
										return;
									}

									d.IntDiscount = 100;
									d.RenbenorSpecFlag = d.ChSpecialflag;
									if (!string.IsNullOrEmpty(d.VchSpec))
									{
										var dispecs = d.Dish.DishSpecs
											.Where(p => p.VchSpec.Trim().Equals(d.VchSpec.Trim())).SingleOrDefault();
										if (dispecs != null)
										{
											d.NumMPrice = (dispecs.NumMPrice1).TryDec() == 0 ? (dispecs.NumPrice1).TryDec() : (dispecs.NumMPrice1.TryDec());
										}
										else
										{
											Logger.Error("会员刷卡异常：品项信息缺失（规格数据问题）", new Exception(), true);
											d.NumMPrice = 0;
										}
									}
									if ("Y".Equals(d.ChSpecialflag))
									{//特价菜，判断规格大小，取大规格
										if (d.NumMPrice <= 0 || d.NumMPrice >= d.NumPrice)
										{
											d.NumPrice = d.NumPrice;
											d.ChSpecialflag = "Y";
											d.ChSpecialflagM = "N";
											d.IfMemberPrice = false;
										}
										else
										{
											d.NumPrice = d.NumMPrice;
											d.ChSpecialflag = "Y";
											d.ChSpecialflagM = "Y";
											d.IfMemberPrice = true;
										}
									}
									else
									{
										if (d.NumMPrice > 0)
										{
											d.NumPrice = d.NumMPrice;
											d.NumPriceOrg = d.NumMPrice;
											d.ChSpecialflag = "Y";
											d.ChSpecialflagM = "Y";
											d.IfMemberPrice = true;
										}
									}
								});
							});
						}
					}
				}
				// Favourable codes outside "1" to "3" also reach this point, with only the special
				// dish pass applied.
				reVal = true;
			}
			catch (Exception ex)
			{
				// Any exception from a service call or lookup ends up here; prices already written
				// to earlier dishes stay as they are.
				Logger.Error("会员计算折扣失败", ex, true);
				errMsg = "会员计算折扣失败:" + ex.Message;
				reVal = false;
			}

			return reVal;
		}

		/// <summary>
		/// Applies the nearest marketing discount project from the local service to the order's
		/// dishes, matched by dish type. Nothing changes when no project is returned.
		/// </summary>
		private void InitUseMarketingDisProject(OrderTempMasterModel order, EVMETOR.Middleware.Models.Pos.CheckoutMasterModel checkOut, string operId)
		{
			IDiscountProjectService discountProjectSvc = ServiceProxy.Create<IDiscountProjectService>();
			DiscountProjectModel SelectedProjectDiscount = discountProjectSvc.GetNearestMarketingDisProject();
			if (SelectedProjectDiscount == null)
			{
				return;
			}
			else
			{
				foreach (var table in order.Tables)
				{
					GetDiscountProOrderDishes(table.OrderDishes).ToList().ForEach(d =>
					{
						// Among details whose TypeNo equals the dish type after trimming, the one
						// with the highest Discount wins: details 90 and 85 for one type give 90.
						// A dish whose type has no detail is left unchanged.
						var detail = SelectedProjectDiscount.Details.OrderByDescending(item => item.Discount).Where(item => item.TypeNo.Trim().Equals(d.Dish.ChTypeno.Trim())).FirstOrDefault();
						if (detail != null)
						{
							if (checkOut != null)
							{
								// Any matched dish marks the checkout with discount type "B", even
								// when Dishflag then leaves that dish unchanged.
								checkOut.DiscountType = "B";
							}
							// With Dishflag on, only dishes whose Dish.ChDiscount is true are
							// changed, and the reason and project name include the discount value.
							// With it off, every matched dish is changed and they carry the
							// project name only.
							if (SelectedProjectDiscount.Dishflag.IsTrue())
							{
								if (d.Dish.ChDiscount.IsTrue())
								{
									if (!d.ChSuitflag.IsTrue())
									{
										// Dishes that are not sets go back to NumPriceOrg1,
										// dropping any member price set earlier.
										d.NumPrice = d.NumPriceOrg1.TryDec();
									}
									d.IntDiscount = detail.Discount;
									d.ChSpecialflagM = "N";
									d.vch_reason = "折扣方案：" + SelectedProjectDiscount.ProjectName + detail.Discount;
									d.vch_impower = Singleton<EVMETOR.Middleware.Models.Sys.OperatorModel>.Instance.VchOperID;
									d.ProjectName = SelectedProjectDiscount.ProjectName + detail.Discount;
									if (d.Logs == null)
									{
										d.Logs = new List<OrderDishLogModel>();
									}
									// Earlier log entries on the dish are removed, leaving only
									// this discount entry; the entry records operId, while
									// vch_impower takes the current operator singleton.
									d.Logs.Clear();
									d.Logs.Add(new OrderDishLogModel()
									{
										OrderDishId = d.UUID,
										Operdate = DateTime.Now,
										OperID = operId,
										Upflag = "N",
										Memo = "折扣方案:" + SelectedProjectDiscount.ProjectName,
										Impower = operId,
										Reason = "折扣方案:" + SelectedProjectDiscount.ProjectName,
										Type = ((Int32)OrderDishLogType.Discount).ToString()
									});
								}
							}
							else
							{
								if (!d.ChSuitflag.IsTrue())
								{
									d.NumPrice = d.NumPriceOrg1.TryDec();
								}
								d.IntDiscount = detail.Discount;
								d.ChSpecialflagM = "N";
								d.vch_reason = "折扣方案:" + SelectedProjectDiscount.ProjectName;
								d.vch_impower = Singleton<EVMETOR.Middleware.Models.Sys.OperatorModel>.Instance.VchOperID;
								d.ProjectName = SelectedProjectDiscount.ProjectName;
								if (d.Logs == null)
								{
									d.Logs = new List<OrderDishLogModel>();
								}
								d.Logs.Clear();
								d.Logs.Add(new OrderDishLogModel()
								{
									OrderDishId = d.UUID,
									Operdate = DateTime.Now,
									OperID = operId,
									Upflag = "N",
									Memo = "折扣方案:" + SelectedProjectDiscount.ProjectName,
									Impower = operId,
									Reason = "折扣方案:" + SelectedProjectDiscount.ProjectName,
									Type = ((Int32)OrderDishLogType.Discount).ToString()
								});
							}
						}
					});
				}
			}
		}

		/// <summary>
		/// True only when OpenMD is "Y" and today matches the plan's week or month codes; any other
		/// MemberDayType gives false.
		/// </summary>
		bool verifyMemberDay(PlusMemberTypeModel m)
		{
			if (m.OpenMD != "Y")
			{
				return false;
			}

			if (m.MemberDayType == "W")
			{
				string work = m.WeekMD;
				DateTime now = DateTime.Now;
				// DayOfWeek as a number, with Sunday 0, is shifted so Monday is 0 and Sunday 6.
				// Wednesday's 3 becomes 2, so the third character of WeekMD decides. A WeekMD
				// shorter than that index makes Substring throw, which the caller's catch reports.
				int i = Convert.ToInt32(now.DayOfWeek.ToString("d"));
				if (i == 0)
				{
					i = 6;
				}
				else
				{
					i = i - 1;
				}

				if ((work.Substring(i, 1)) == "1")
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			else if (m.MemberDayType == "M")
			{
				string monthW = m.MonthMD;
				// "dd" gives a two-digit day such as "05", which becomes 5 so it compares with the
				// zero-trimmed codes.
				string day = DateTime.Now.ToString("dd");
				Int16 dayi = Convert.ToInt16(day);
				// The day number must equal one whole number in MonthMD, split on its non-digit
				// characters, e.g. "11,21" makes only the 11th and 21st a member day.
				if (monthW.Split(monthW.Where(c => !char.IsDigit(c)).Distinct().ToArray()).Any(s => s.Length > 0 && s.TrimStart('0') == dayi.ToString()))
				{
					return true;
				}
				return false;
			}
			else
				return false;
		}

		/// <summary>
		/// Has the same filters as GetNormalOrderDishesForPriceYH, plus a requirement that the dish
		/// itself allows discounts.
		/// </summary>
		private IEnumerable<OrderDishModel> GetNormalOrderDishes(IEnumerable<OrderDishModel> orderDishes)
		{
			return orderDishes
					.Where(orderDish => orderDish.Dish.ChDiscount.IsTrue())
					.Where(orderDish => !orderDish.ChPresentflag.IsTrue())
					.Where(orderDish => "12".IndexOf(orderDish.ChConsult) < 0)
					.Where(orderDish => !orderDish.ChFaviurable.IsTrue())
					.Where(orderDish => "N".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase)
										|| "Y".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
					.Where(orderDish => !orderDish.ChAllowanceflag.IsTrue())
					.Where(orderDish => !orderDish.IfMemberPrice)
					.Where(orderDish => !orderDish.ChSuitflag.IsTrue());
		}

		/// <summary>
		/// Drops dishes marked isPlusPrice and leaves the order of the rest.
		/// </summary>
		private IEnumerable<OrderDishModel> FilterPlusPrice(IEnumerable<OrderDishModel> orderDishes)
		{
			return orderDishes
					.Where(orderDish => !orderDish.isPlusPrice);
		}

		/// <summary>
		/// Keeps dishes eligible for member pricing: not presented, not favourable, no allowance,
		/// not a set, not already member-priced, and with special flag N or Y in any case.
		/// "12".IndexOf drops consult codes "1", "2" and "12", and also an empty code, because
		/// IndexOf of an empty string is 0.
		/// </summary>
		private IEnumerable<OrderDishModel> GetNormalOrderDishesForPriceYH(IEnumerable<OrderDishModel> orderDishes)
		{
			return orderDishes
					.Where(orderDish => !orderDish.ChPresentflag.IsTrue())
					.Where(orderDish => "12".IndexOf(orderDish.ChConsult) < 0)
					.Where(orderDish => !orderDish.ChFaviurable.IsTrue())
					.Where(orderDish => "N".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase) || "Y".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
					.Where(orderDish => !orderDish.ChAllowanceflag.IsTrue())
					.Where(orderDish => !orderDish.ChSuitflag.IsTrue())
					.Where(orderDish => !orderDish.IfMemberPrice);
		}
        #endregion
    }
}
