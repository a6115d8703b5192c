namespace JalviNo.Dinner.KB.ClientMiddleWare.Config
{
    /// <summary>
    /// The Koubei account stored in kb_helper_cfg.
    /// </summary>
    public class KBConfig
    {
        public string AliUserId { get; set; }

        public string UserName { get; set; }

        public string Pass { get; set; }
    }

    /// <summary>
    /// The WCT account of the Koubei helper.
    /// </summary>
    public class WCTAccount
    {
    }
}
