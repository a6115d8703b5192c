/*
 * Operation codes read from push and RPC messages, which carry them as numbers 0 to 3, as in the
 * sample data on RabbitClientArgs.
 */
namespace RabbitQMClient
{
   public enum OperationType
    {
        Add = 0,
        Update = 1,
        Delete = 2,
        All = 3
    }
}
