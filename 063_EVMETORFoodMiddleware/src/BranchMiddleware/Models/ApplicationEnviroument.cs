namespace EVMETOR.Food.Middleware.BranchMiddleware.Models
{
    /// <summary>
    /// Defines the <see cref="ApplicationEnviroument" />.
    /// </summary>
    public class ApplicationEnviroument
    {
        /// <summary>
        /// Gets or sets a value indicating whether IsDemo.
        /// </summary>
        public static bool IsDemo { get; set; }
    }
}
