namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Helper
{
    /// <summary>
    /// Define some HRESULT code values.
    /// </summary>
    public enum HRESULT : uint
    {
        /// <summary>
        /// Operation successful
        /// </summary>
        S_OK = 0x00000000u,

        /// <summary>
        /// Catastrophic failure
        /// </summary>
        E_UNEXPECTED = 0x8000FFFFu,

        /// <summary>
        /// Not implemented
        /// </summary>
        E_NOTIMPL = 0x80004001u,

        /// <summary>
        /// Ran out of memory
        /// </summary>
        E_OUTOFMEMORY = 0x8007000Eu,

        /// <summary>
        /// One or more arguments are invalid
        /// </summary>
        E_INVALIDARG = 0x80070057u,

        /// <summary>
        /// No such interface supported
        /// </summary>
        E_NOINTERFACE = 0x80004002u,

        /// <summary>
        /// Invalid pointer
        /// </summary>
        E_POINTER = 0x80004003u,

        /// <summary>
        /// Invalid handle
        /// </summary>
        E_HANDLE = 0x80070006u,

        /// <summary>
        /// Operation aborted
        /// </summary>
        E_ABORT = 0x80004004u,

        /// <summary>
        /// Unspecified error
        /// </summary>
        E_FAIL = 0x80004005u,

        /// <summary>
        /// General access denied error
        /// </summary>
        E_ACCESSDENIED = 0x80070005u,

    }

    
}
