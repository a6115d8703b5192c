// Stand-in for the agricultural-bank TrustPay client SDK (not served): the namespaces that bank
// adapters 038, 112, 113, 253, 261, 302 and 400 import (using lines) without calling any of their
// members, so each holds one empty marker type. Adapter 240's classes are in AbcTrustPay.cs.
namespace TrustPayClient
{
    internal static class SdkNamespace { }
}

namespace TrustPay
{
    internal static class SdkNamespace { }
}

namespace TrustPay.Client
{
    internal static class SdkNamespace { }
}

namespace TrustPay.Common
{
    internal static class SdkNamespace { }
}
