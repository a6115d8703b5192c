namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Util
{
    /// <summary>
    /// 移动设备打印的一段（文字、图片或条码，及其位置和打印方式），由设备按顺序打印
    /// </summary>
    public class PopPrintStrSingle_YMDW
    {
        public string Text { get; set; }
        public int Wait { get; set; }
        public bool IsBelowCut { get; set; }
        public bool IsCut { get; set; }
        public bool IsPrintBarcode { get; set; }
        public bool IsUserBmp { get; set; }
        public int Left { get; set; }
        public int Pos { get; set; }
        public int PourOut { get; set; }
        public int Size { get; set; }
        public int Width { get; set; }
        public int Row { get; set; }
        public int PrintCount { get; set; }
        public bool IsAlwaysPrint { get; set; }
        public byte[] Bmp { get; set; }
        public string BarcodeContent { get; set; }
        public int DeminLine { get; set; }
        public int DeminRight { get; set; }
        public int BarcodeType { get; set; }
        public int BarcodeWidth { get; set; }
        public int BarcodeHeight { get; set; }
    }
}
