namespace EVMETOR.Renbenor.Device
{
    /// <summary>
    /// 明华澳汉SLE4428 member card reader for line A's till: 068's reader (EVMETOR.Hardware.Card),
    /// driven through IReadWriter like the other readers of this folder.
    /// </summary>
    public class RW_SLE4428 : EVMETOR.Hardware.Card.RW_SLE4428, IReadWriter
    {
        string IReadWriter.GetCardId()
        {
            return GetCardId();
        }
    }
}
