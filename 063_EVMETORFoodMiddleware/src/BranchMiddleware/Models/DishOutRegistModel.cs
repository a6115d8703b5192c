namespace EVMETOR.Food.Middleware.BranchMiddleware.Models
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Defines the <see cref="DishOutRegistModel" />.
    /// </summary>
    [DataContract]
    public class DishOutRegistModel
    {
        /// <summary>
        /// Gets or sets the Operater.
        /// </summary>
        [DataMember]
        public List<CommonKeyValueModel> Operater { get; set; }

        /// <summary>
        /// Gets or sets the Title.
        /// </summary>
        [DataMember]
        public virtual string Title { get; set; }

        /// <summary>
        /// Gets or sets the BranchNo.
        /// </summary>
        [DataMember]
        public virtual string BranchNo { get; set; }

        /// <summary>
        /// Gets or sets the PosNo.
        /// </summary>
        [DataMember]
        public virtual string PosNo { get; set; }

        /// <summary>
        /// Gets or sets the RegFile.
        /// </summary>
        [DataMember]
        public virtual string RegFile { get; set; }

        /// <summary>
        /// Gets or sets the ServerURL.
        /// </summary>
        [DataMember]
        public virtual string ServerURL { get; set; }

        /// <summary>
        /// Gets or sets the MakeoutVersion.
        /// </summary>
        [DataMember]
        public virtual string MakeoutVersion { get; set; }
    }
}
