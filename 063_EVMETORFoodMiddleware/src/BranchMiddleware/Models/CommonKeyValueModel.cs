namespace EVMETOR.Food.Middleware.BranchMiddleware.Models
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Defines the <see cref="CommonKeyValueModel" />.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CommonKeyValueModel
    {
        /// <summary>
        /// Gets or sets the Key.
        /// </summary>
        [DataMember]
        public virtual string Key { get; set; }

        /// <summary>
        /// Gets or sets the Value.
        /// </summary>
        [DataMember]
        public virtual string Value { get; set; }

        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        [DataMember]
        public virtual string Name { get; set; }
    }
}
