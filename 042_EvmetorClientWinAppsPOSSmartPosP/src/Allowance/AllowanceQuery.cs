/*
 * Query filter that adds one MemberCategoryId, defaulting to 0, to the BaseQuery members. Its
 * expression-bodied accessors only read and write the backing field.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Attributes;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Allowance
{
    /// <summary>
    /// AllowanceQuery
    /// </summary>
    [Serializable]
    public class AllowanceQuery : BaseQuery
    {
        long memberCategoryId;
        public long MemberCategoryId { get => memberCategoryId; set => memberCategoryId = value; }
    }
}
