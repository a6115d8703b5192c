namespace EVMETOR.AutoOrder.FaceRecognitionServices.Model
{
    /// <summary>
    /// 青蛙jsonModel
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class FrogModelMain<T>
    {
        /// <summary>
        /// Only Data is read, and Newtonsoft ignores the other reply fields by default.
        /// </summary>
        public T Data { set; get; }


    }
}
