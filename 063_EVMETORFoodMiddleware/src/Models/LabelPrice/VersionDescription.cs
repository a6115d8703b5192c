/*
 * A version with its description and files.
 */
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models.LabelPrice
{
   public class VersionDescription
    {
        public string Ver { set; get; }
        public string Description { set; get; }
        public List<FileItem> Files { set; get; }

        /// <summary>
        /// Files starts as an empty list so entries can be added without a null check.
        /// </summary>
        public VersionDescription()
        {
            this.Files = new List<FileItem>();
        }
    }
}
