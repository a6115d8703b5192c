/*
 * Generic result wrapper carrying a success flag, typed payload, message text and an identifier
 * string.
 */
namespace EVMETOR.AutoOrder.FaceRecognitionServices.Model
{
    public class MainRefMsg<T>
    {
        public bool status { set; get; }

        public T MsgData { set; get; }

        public string Msg { set; get; }

        public string UidOrFaceCode { set; get; }


    }
}
