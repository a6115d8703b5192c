namespace EVMETOR.KZService
{
    /// <summary>
    /// The KZ operator kept for the services that run without a logged-in operator model
    /// (CheckOutSum's last fallback after KZAppContext.Operator and Singleton&lt;OperatorModel&gt;).
    /// </summary>
    public static class KZGlobalStore
    {
        public static string __OperatorID { get; set; }

        public static string __OperatorName { get; set; }
    }

    /// <summary>Yes/no flags as the branch tables store them ("Y"/"N").</summary>
    public enum YN
    {
        Y,
        N
    }
}
