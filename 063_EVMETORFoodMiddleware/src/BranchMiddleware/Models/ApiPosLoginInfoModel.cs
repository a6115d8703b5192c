namespace EVMETOR.Food.Middleware.BranchMiddleware.Models
{
    using System;

    /// <summary>
    /// Defines the <see cref="ApiPosLoginInfoModel" />.
    /// </summary>
    [Serializable]
    public class ApiPosLoginInfoModel
    {
        /// <summary>
        /// Gets or sets the Code.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the Data.
        /// </summary>
        public string Data { get; set; }

        /// <summary>
        /// Gets or sets the Message.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the Version.
        /// </summary>
        public string Version { get; set; }
    }
}
