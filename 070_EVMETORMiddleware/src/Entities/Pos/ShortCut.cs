/*
 * Holds one configurable shortcut: a button name and function description, plus current and
 * default shortcut values, all stored as strings.
 */
using System;
using EVMETOR.Core.Data;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.Middleware.Entities.Pos
{
    [Serializable]
    public class ShortCut : BaseEntity
    {
        public virtual string VchBtnName { get; set; }
        public virtual string ChFuncDesc { get; set; }
        public virtual string ChCurrentShortCut { get; set; }
        /// <summary>
        /// Despite the Int prefix, these shortcut values are typed as string.
        /// </summary>
        public virtual string IntCurrentShortCutV { get; set; }
        public virtual string ChDefaultShortCut { get; set; }
        public virtual string IntDefaultShortCutV { get; set; }
        public virtual string UseType { get; set; }
    }
}
