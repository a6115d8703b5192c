/*
 * Data holder for one ordered dish line, carrying shop, branch, table, order and member keys plus
 * item names, quantities, prices and set fields.
 */
using System;

namespace JalviNo.Dinner.KZSocketMiddleware.Model
{
    public  class BeforemMidOrderDishDetail
    {
       public string branch_no      {get;set;}
       public string suitflag       {get;set;}
       public string item_name      {get;set;}
       public string item_spec      {get;set;}
       public string item_unit      {get;set;}
       /// <summary>
       /// itemid and itemno are separate strings, and nothing here ties one to the other.
       /// </summary>
       public string itemid         {get;set;}
       public string itemno         {get;set;}
       public string openid         {get;set;}
       /// <summary>
       /// A missing operdate stays null here, unlike the non-nullable dates on the selrofen models.
       /// </summary>
       public DateTime? operdate         {get;set;}
       public string orderno        {get;set;}
       /// <summary>
       /// ordernum, saleprice, saleprice_org and add_suit are nullable decimals, but num_price_add
       /// and num_disamt are not, so those two read 0 when unset and cannot show a missing value.
       /// </summary>
       public decimal? ordernum       {get;set;}
       public decimal? saleprice      {get;set;}
       public decimal? saleprice_org  {get;set;}
       public string shopid         {get;set;}
       public string special        {get;set;}
       public string suitno         {get;set;}
       public string type           {get;set;}
       public string vch_dish_memo  {get;set;}
       public decimal? add_suit       {get;set;}
       public string tableno        {get;set;}
       public string memberno       {get;set;}
       /// <summary>
       /// ch_presentflag, suitflag, special and behaviors are free strings; their allowed values
       /// are not checked here.
       /// </summary>
       public string ch_presentflag {get;set;}
       public decimal num_price_add { get; set; }
       public string behaviors      {get;set;}
       public decimal num_disamt    {get;set;}
    }
}
