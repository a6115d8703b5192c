// Stand-in for the agricultural-bank TrustPay client SDK (not served): its namespaces only. Bank
// adapters 038, 112, 113, 253, 261, 302 and 400 import them (using lines) and call none of their
// members, so each namespace holds one empty marker type.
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
