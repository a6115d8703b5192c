namespace WebService.Model.MobileShop
{
    /// <summary>
    /// 餐台已点菜品的一行
    /// </summary>
    public class GetTableDishsResponse
    {
        public string billno { get; set; }

        public string disInitId { get; set; }

        public string dishno { get; set; }

        public string spec { get; set; }

        public string dishname { get; set; }

        public string count { get; set; }

        public string presentFlag { get; set; }

        public string hungflag { get; set; }

        public string outflag { get; set; }
    }
}
