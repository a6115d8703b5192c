/*
 * Abstracts JSON text conversion, with deserialization by runtime Type or by a generic reference
 * type.
 */
using System;

namespace EVMETOR.ElectronicScale.ApiLib
{
    /// <summary>
    /// JSON序列化接口
    /// </summary>
    public interface IJsonSerializer
    {
        string Serialize(object obj);
        object Deserialize(string value, Type type);
        T Deserialize<T>(string value) where T : class;
    }
}
