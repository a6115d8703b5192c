namespace EVMETOR.Balance
{
    /// <summary>
    /// The answer of an AI scale or its camera: whether it worked, the message shown when it did
    /// not, and the data it hands back.
    /// </summary>
    public class AIBalacnceResult<T>
    {
        public bool IsSuccess { get; set; }

        public string Message { get; set; }

        public T Data { get; set; }
    }
}
