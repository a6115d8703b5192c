/*
 * Two enums choosing how posted data is supplied and how results return.
 */
using System;

namespace EVMETOR.Food.Middleware.Utils
{
    public enum PostDataType
    {
        String,
        Byte,
        FilePath
    }
    public enum ResultType
    {
        String,
        Byte
    }
    
}
