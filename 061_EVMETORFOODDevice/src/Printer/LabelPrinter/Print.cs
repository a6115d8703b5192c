namespace EVMETOR.FOOD.Device.Printer.LabelPrinter
{
    /// <summary>
    /// The print a label printer runs from PrintLabel (FreshItemPrint, PrepackegePrint).
    /// </summary>
    public delegate void Print();
}
