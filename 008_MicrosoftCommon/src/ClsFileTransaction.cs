/*
 * Records file copies and deletions so a caller can later either keep them with Commit or undo
 * them with Rollback, and separately turns objects into XML through XmlSerializer and back. Copy
 * and Delete each make the file change at once and record an ActionData entry in m_list. A file
 * that is overwritten or deleted is first renamed to a Temp$ name in the same directory, so it can
 * still be restored. Commit deletes those temporary files, while Rollback deletes copied targets
 * and renames the temporaries back; both then empty the list so the same instance can start a new
 * batch. SerialXml's save methods produce bytes, a MemoryStream or a file, and its ReadObject
 * overloads read each of those back for a given type.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using System.IO;

namespace Microsoft.Common
{
    /// <summary>
    /// 文件操作事务
    /// 特别注意:此类专为文件操作设计
    /// 提供对文件复制和删除的文件事务控制
    /// 仅支持单线程操作
    /// </summary>
    public class FileTransaction
    {
        /// <summary>
        /// Actions are kept in the order they were done. Commit walks them in that order and
        /// Rollback walks them in reverse.
        /// </summary>
        List<ActionData> m_list = new List<ActionData>();

        /// <summary>
        /// 文件复制
        /// </summary>
        /// <param name="_sourceFileName">源文件</param>
        /// <param name="_targetFlieName">目标文件</param>
        public void Copy(string _sourceFileName, string _targetFlieName)
        {
            // The entry keeps the source and the target, and it keeps a temporary name only when a
            // file was overwritten; Rollback tells the two cases apart by whether TempFlieName is
            // null.
            ActionData ndata = new ActionData();
            ndata.SourceFlieName = _sourceFileName;
            ndata.TargetFileName = _targetFlieName;
            ndata.Action = "copy";
            bool _isExist = false;
            // An existing target is renamed to a temporary name in its own directory before
            // the copy, so that Rollback can bring it back.
            if (System.IO.File.Exists(_targetFlieName))
            {
                // The temporary name is "Temp$" plus a GUID with its dashes removed, so it is
                // unlikely to clash with a real file. Keeping it in the target's own directory
                // means the rename never leaves that directory.
                string _tempName = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(_targetFlieName)), "Temp$" + Guid.NewGuid().ToString().Replace("-",""));
                Microsoft.VisualBasic.FileSystem.Rename(_targetFlieName, _tempName);
                ndata.TempFlieName = _tempName;
                // The entry is recorded before File.Copy runs, so if the copy throws, Rollback can
                // still rename the saved original back onto the target.
                m_list.Add(ndata);
                _isExist = true;
            }
            // File.Copy is called without overwrite. It succeeds for a target that already existed
            // only because that file was just renamed away, and it throws if the source is
            // missing.
            System.IO.File.Copy(_sourceFileName, _targetFlieName);
            // For a new target the entry is added only after a successful copy, so a failed copy
            // leaves nothing for Rollback to remove.
            if (!_isExist)
                m_list.Add(ndata);
        }

        /// <summary>
        /// 文件删除
        /// </summary>
        /// <param name="_sourceFileName">源文件</param>  
        public void Delete(string _sourceFileName)
        {
            // Delete does not remove the file. It renames the file to a Temp$ name beside it, so
            // the data stays on disk until Commit, and Rollback can restore it under
            // SourceFlieName. If the rename throws, no entry is recorded.
            ActionData ndata = new ActionData();
            ndata.SourceFlieName = _sourceFileName;   
            ndata.Action = "delete";
            string _tempName = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(_sourceFileName)), "Temp$" + Guid.NewGuid().ToString().Replace("-", ""));
            Microsoft.VisualBasic.FileSystem.Rename(_sourceFileName, _tempName);
            ndata.TempFlieName = _tempName;
            m_list.Add(ndata);
        }

        /// <summary>
        /// 提交事务
        /// </summary>
        public void Commit()
        {
            // Entries are handled in the order they were recorded. For a copy, the saved original
            // (when there is one) is discarded and the new copy stays in place; for a delete, the
            // renamed file is finally removed.
            foreach (ActionData item in m_list)
            {
                if (item.Action == "copy")
                {
                    // A copy onto a new target has a null TempFlieName, and File.Exists returns
                    // false for a null path, so such entries skip the delete.
                    if (System.IO.File.Exists(item.TempFlieName))
                        System.IO.File.Delete(item.TempFlieName);
                }
                else if (item.Action == "delete")
                    System.IO.File.Delete(item.TempFlieName);
            }
            // Clearing the list ends the transaction, so a later Rollback has nothing to undo.
            m_list.Clear();
        }

        /// <summary>
        /// 回滚事务
        /// </summary>
        public void Rollback()
        {
            // Walking backwards undoes later actions first, which matters when one path is touched
            // twice. For example, a copy onto an existing X (saving Temp$A) followed by a delete
            // of X (saving Temp$B) is undone by renaming Temp$B back to X, then deleting X and
            // renaming Temp$A back to X.
            for (int i = m_list.Count - 1; i >= 0; i--)
            {
                ActionData item = m_list[i];
                if (item.Action == "copy")
                {
                    // Removing the copied target first frees the name, so the saved original can
                    // be renamed back onto it.
                    if (System.IO.File.Exists(item.TargetFileName))
                        System.IO.File.Delete(item.TargetFileName);
                    // Only copies that overwrote a file have a temporary to restore; a copy onto a
                    // new target ends with that target simply deleted.
                    if (item.TempFlieName != null && System.IO.File.Exists(item.TempFlieName))
                        Microsoft.VisualBasic.FileSystem.Rename(item.TempFlieName, item.TargetFileName);
                }
                else if (item.Action == "delete")
                    Microsoft.VisualBasic.FileSystem.Rename(item.TempFlieName, item.SourceFlieName);
            }
            m_list.Clear();
        }
    }

    /// <summary>
    /// 数据操作描述
    /// </summary>
    class ActionData
    {
        /// <summary>
        /// All four fields start as null. TempFlieName stays null for a copy that did not overwrite
        /// anything, and TargetFileName stays null for a delete.
        /// </summary>
        string m_sourceFlieName = null;
        string m_targetFileName = null;
        string m_tempFlieName = null;
        /// <summary>
        /// Holds "copy" or "delete", the only two strings Commit and Rollback act on; both methods
        /// ignore any other value.
        /// </summary>
        string m_action = null;
        /// <summary>
        /// 源文件名
        /// </summary>
        public string SourceFlieName
        {
            get { return m_sourceFlieName; }
            set { m_sourceFlieName = value; }
        }

        /// <summary>
        /// 目标文件名
        /// </summary>
        public string TargetFileName
        {
            get { return m_targetFileName; }
            set { m_targetFileName = value; }
        }

        /// <summary>
        /// 临时文件名
        /// </summary>
        public string TempFlieName
        {
            get { return m_tempFlieName; }
            set { m_tempFlieName = value; }
        }

        /// <summary>
        /// 操作动作类型
        /// </summary>
        public string Action
        {
            get { return m_action; }
            set { m_action = value; }
        }
    }
    /// <summary>
    /// 把Serial调换成XML格式来保存数据
    /// </summary>
    public class SerialXml
    {
        /// <summary>
        /// 取得对象(以二进制字节返回)
        /// </summary>
        /// <param name="_object"></param>
        /// <returns></returns>
        public static byte[] SaveObjectBytes(object _object)
        {
            // Serializes into a new MemoryStream through SaveObjectMS and copies the contents out
            // before closing the stream.
            MemoryStream _ms = SaveObjectMS(_object);
            // ToArray returns only the bytes written, with no unused trailing capacity.
            byte[] buf = _ms.ToArray();
            _ms.Close();
            return buf;
        }

        /// <summary>
        /// 保存序列化对象(以内存形式)
        /// </summary>
        /// <param name="_object"></param> 
        /// <returns></returns>
        public static MemoryStream SaveObjectMS(object _object)
        {
            // The stream is returned with its position at the end of the XML;
            // ReadObject(MemoryStream, Type) resets Position to 0, so the two can be chained. The
            // serializer is built from the runtime type, so _object must not be null.
            MemoryStream _ms = new MemoryStream();
            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(_object.GetType());
            try
            {
                ser.Serialize(_ms, _object);
            }
            catch (Exception ex)
            {
                // Any serialization error is rethrown as a plain Exception whose message is a
                // prefix plus the inner message, and the original exception is not attached to it.
                throw new Exception("保存对象失败:" + ex.Message);
            }
            return _ms;
        }

        /// <summary>
        /// 保存序列化对象(以文件形式)
        /// </summary>
        /// <param name="_object"></param>
        /// <param name="_override">是否重写文件</param>
        /// <returns></returns>
        public static string SaveObjectFile(object _object, bool _override)
        {
            // Passing null as the file name makes the full overload write to a new temporary file.
            return SaveObjectFile(_object, null, _override);
        }

        /// <summary>
        /// 保存序列化对象(以文件形式)
        /// </summary>
        /// <param name="_object"></param>
        /// <param name="_fileName">文件名,如果为null则换成一个新名</param>
        /// <param name="_override">是否重写文件</param>
        /// <returns>返回文件名</returns>
        public static string SaveObjectFile(object _object, string _fileName,bool _override)
        {
            // When _override is false and the named file exists, nothing is written and the name
            // is returned as it is. For example, SaveObjectFile(obj, "a.xml", false) leaves an
            // existing a.xml unchanged.
            if (!_override  && _fileName != null && _fileName != "" && System.IO.File.Exists (_fileName))
                return _fileName;

            // Path.GetTempFileName creates an empty file and returns its path, and the
            // FileMode.Create below then writes over it.
            if (_fileName == null || _fileName == "")
                _fileName = Path.GetTempFileName();

            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(_object.GetType());
            // FileMode.Create truncates any existing file, so with _override true the old content
            // is replaced.
            FileStream _fs = new FileStream(_fileName, FileMode.Create);
            try
            {
                ser.Serialize(_fs, _object);
            }
            catch (Exception ex)
            {
                throw new Exception("保存对象失败:" + ex.Message);
            }
            finally
            {
                _fs.Close();
            }
            return _fileName;
        }

        /// <summary>
        /// 把序列化对象转换成实际对象(从二进制字节)
        /// </summary>
        /// <param name="_bytes"></param>
        /// <param name="_type"></param>
        /// <returns></returns>
        public static object ReadObject(byte[] _bytes,Type _type)
        {
            // The new MemoryStream wraps the given array, and the stream overload closes it.
            return ReadObject(new MemoryStream(_bytes),_type);
        }

        /// <summary>
        /// 把序列化对象转换成实际对象(从Memory)
        /// </summary>
        /// <param name="_ms"></param>
        /// <param name="_type"></param>
        /// <returns></returns>
        public static object  ReadObject(MemoryStream _ms, Type _type)
        {
            object _obj = null;
            try
            {
                // Rewinding lets a stream that was just written, such as one from SaveObjectMS, be
                // read from its start. The stream is closed in finally, so the caller cannot reuse
                // it afterwards.
                _ms.Position = 0;
                System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(_type);
                _obj = ser.Deserialize(_ms);
            }
            catch (Exception ex)
            {
                throw new Exception("取得对象失败:" + ex.Message);
            }
            finally
            {
                _ms.Close();
            }
            return _obj; 
        }

        /// <summary>
        /// 把序列化对象转换成实际对象(从文件)
        /// </summary>
        /// <param name="_fileName"></param>
        /// <param name="_type"></param>
        /// <returns></returns>
        public static object  ReadObject(string _fileName,Type  _type)
        {
            // The file is opened before the try, so a missing file throws FileNotFoundException
            // directly rather than the wrapped Exception.
            FileStream fs = new FileStream(_fileName, FileMode.Open, FileAccess.Read);
            object _object = null;
            try
            {
                System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(_type);
                _object = ser.Deserialize(fs);
            }
            catch (Exception ex)
            {
                throw new Exception("取得对象失败:" + ex.Message);
            }
            finally
            {
                fs.Close();
            }
            return _object;
        }
    }
}
