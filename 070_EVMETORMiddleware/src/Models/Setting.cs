/*
 * Empty abstract serializable base class; it declares no members and cannot be instantiated
 * itself.
 */
using System;

namespace EVMETOR.Middleware.Models
{
    [Serializable]
    public abstract class Setting
    {

    }
}
