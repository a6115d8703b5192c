namespace EvmeTor.Einvoice
{
    /// <summary>
    /// Where the add-on keeps its own files (settings Einvoice.ini, the day logs, QR codes,
    /// invoiceinfo.db): a folder of this name under the till's working folder.
    /// </summary>
    public static class AssemblyResolve
    {
        public static readonly string DirectoryName = "Einvoice";
    }
}
