/*
 * Serializes objects with BinaryFormatter into byte arrays, memory streams or files, and reads
 * them back. Copy and its generic form clone an object by a round trip through bytes. Only
 * SerializationException is caught and rethrown with a prefixed message; other exceptions pass
 * through unchanged.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Microsoft.Common
{
  public class Serial
  {
    /// <summary>
    /// 对象串行化为Byte[]
    /// </summary>
    /// <param name="_object">对象</param>
    /// <returns>对象串行化生成的Byte[]</returns>
    public static Byte[] SaveObjectBytes(object _object)
    {
      System.IO.MemoryStream ms = SaveObjectMS(_object);
      // ToArray copies the whole buffer even though SaveObjectMS leaves the position at the end.
      Byte[] ret = ms.ToArray();
      ms.Close();
      return ret;
    }


    /// <summary>
    /// 将对象串行化到Stream(内存)
    /// </summary>
    /// <param name="_object">对象</param>
    /// <returns>Stream(内存)</returns>
    public static MemoryStream SaveObjectMS(object _object)
    {
      MemoryStream ms = new MemoryStream();
      // 建立1个二进制串行化格式化程序
      BinaryFormatter formatter = new BinaryFormatter();
      try
      {
        formatter.Serialize(ms, _object);
      }
      catch (SerializationException ex)
      {
        throw new SerializationException("保存对象失败:" + ex.Message);
      }

      // The stream comes back positioned at its end; ReadObject(MemoryStream) rewinds it before
      // reading.
      return ms;
    }

    /// <summary>
    /// 将对象串行化到文件(临时文件)
    /// </summary>
    /// <param name="_object">对象</param>
    /// <param name="_override">是否重写文件</param>
    /// <returns>(临时)文件名</returns>
    public static string SaveObjectFile(object _object, bool _override)
    {
      // A null name makes the main overload write to a new temporary file.
      return SaveObjectFile(_object, null, _override);
    }

    /// <summary>
    /// 将对象串行化到文件
    /// </summary>
    /// <param name="_object">对象</param>
    /// <param name="_fileName">文件名</param>
    /// <param name="_override">是否重写文件</param>
    /// <returns>文件名</returns>
    public static string SaveObjectFile(object _object, string _fileName, bool _override)
    {
      // Without _override, an existing named file is returned as it is and the object is not
      // written to it.
      if (!_override && _fileName != null && _fileName != "" && 
        System.IO.File.Exists(_fileName))
      {
        return _fileName;
      }

      if (_fileName == null || _fileName == "")
        _fileName = System.IO.Path.GetTempFileName();

      System.IO.FileStream fs = new System.IO.FileStream(_fileName, System.IO.FileMode.Create);
      // 建立1个二进制串行化格式化程序
      BinaryFormatter formatter = new BinaryFormatter();
      try
      {
        formatter.Serialize(fs, _object);
      }
      catch (SerializationException ex)
      {
        throw new SerializationException("保存对象失败:" + ex.Message);
      }
      finally
      {
        // The file is closed even if serialization fails, so a partly written file may remain.
        fs.Close();
      }

      return _fileName;
    }

    /// <summary>
    /// 从Byte[]读取对象
    /// </summary>
    /// <param name="_bytes">Byte[]</param>
    /// <returns>对象</returns>
    public static object ReadObject(Byte[] _bytes)
    {
      return ReadObject(new System.IO.MemoryStream(_bytes));
    }

    /// <summary>
    /// 从Stream(内存)读取对象
    /// </summary>
    /// <param name="_ms">Stream(内存)</param>
    /// <returns>对象</returns>
    public static object ReadObject(MemoryStream _ms)
    {
      object _object = null;
      try
      {
        // Rewinds so that a stream returned by SaveObjectMS can be read from its start. The stream
        // is closed afterwards and cannot be reused.
        _ms.Position = 0;

        BinaryFormatter formatter = new BinaryFormatter();

        _object = formatter.Deserialize(_ms);
      }
      catch (SerializationException ex)
      {
        throw new SerializationException("取得对象失败:" + ex.Message);
      }
      finally
      {
        _ms.Close();
      }
      return _object;
    }

    /// <summary>
    /// 从文件读取对象
    /// </summary>
    /// <param name="_fileName">文件名</param>
    /// <returns>对象</returns>
    public static object ReadObject(string _fileName)
    {
      // The file is opened outside the try block, so a missing file raises its I/O exception
      // without the prefixed message.
      System.IO.FileStream fs = new System.IO.FileStream(_fileName, System.IO.FileMode.Open);
      object _object = null;
      try
      {
        BinaryFormatter formatter = new BinaryFormatter();

        _object = formatter.Deserialize(fs);
      }
      catch (SerializationException ex)
      {
        throw new SerializationException("取得对象失败:" + ex.Message);
      }
      finally
      {
        fs.Close();
      }
      return _object;
    }

    public static object Copy(object _data)
    {
      if (_data == null)
        return null;

      // Produces a deep copy; every object in the graph must be serializable, or a
      // SerializationException is thrown.
      return ReadObject(SaveObjectBytes(_data));
    }

    public static List<T> Copy<T>(object _data) where T:class
    {
      if (_data == null)
        return null;
      // The as cast returns null, not an exception, when the copied object is not a List<T>.
      return ReadObject(SaveObjectBytes(_data)) as List<T>;
    }

    #region 生成静态对象的拷本
    /// <summary>
    /// 生成静态对象的拷本
    /// </summary>
    /// <typeparam name="T">对像类型</typeparam>
    /// <param name="_data">对像</param>
    /// <returns>拷贝的对象</returns>
    public static T NewCopy<T>(T _data) where T : class
    {
        if (_data == null)
            return null;
        // Round-trips through SerializationHelper's byte methods instead of the BinaryFormatter
        // methods above.
        return SerializationHelper.DeserializeObjectFromBytes<T>(SerializationHelper.SerializeObjectToBytes(_data));
    }
    #endregion
  }
}
