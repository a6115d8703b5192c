/*
 * Resizes images read from streams, byte arrays or files with System.Drawing and writes them to
 * disk in the source image's format, either fitting the longer side to one size or using an exact
 * width and height. GetBytes reuses the byte-array overload by writing to a temporary file,
 * reading it back and deleting it. The remaining methods turn images into PNG bytes or Base64 text
 * and back.
 */
using System;
using System.Data;
using System.Drawing;

namespace Microsoft.Common
{
  public class Pic
  {
    /// <summary>
    /// 保存图片到文件
    /// </summary>
    /// <param name="_saveFileName">保存为文件名</param>
    /// <param name="_stream">文件流</param>
    /// <param name="_size">图片大小</param>
    public static void SavePicture(string _saveFileName, System.IO.Stream _stream, int _size)
    {
        using (System.Drawing.Image img = System.Drawing.Bitmap.FromStream(_stream))
        {
        // The longer side becomes _size and the other side keeps the ratio. An 800x600 image with
        // _size 200 gives a proportion of about 1.33, so the result is 200x150. A 600x800 image
        // gives 150x200. A square image takes the else branch and becomes _size by _size.
        double proportion = ((double)img.Size.Width) / (img.Size.Height + 0.0);
        int width, height;

        if (img.Size.Width > img.Size.Height)
        {
            width = _size;
            height = Convert.ToInt32(_size / proportion);
        }
        else
        {
            width = Convert.ToInt32(_size * proportion);
            height = _size;
        }

        using (Bitmap bmp = new Bitmap(img, width, height))
        using (System.IO.FileStream fs = new System.IO.FileStream(_saveFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
        {
            // RawFormat of the source keeps the output in the same encoding as the input, so it
            // must be read while img is still undisposed.
            bmp.Save(fs, img.RawFormat);
            fs.Close();
        }
        }
    }

    public static void SavePicture(string _saveFileName, byte[] _bytes, int _size)
    {
        // GDI+ needs the stream to stay open for as long as the image made from it is in use, so
        // it is closed only after the using block ends.
        System.IO.MemoryStream fs = new System.IO.MemoryStream(_bytes);

        using (System.Drawing.Image src = System.Drawing.Image.FromStream(fs))
        {
        System.Drawing.Image dest;

        double proportion = ((double)src.Size.Width) / (src.Size.Height + 0.0);

        int width, height;
        if (src.Size.Width > src.Size.Height)
        {
            width = _size;
            height = Convert.ToInt32(_size / proportion);
        }
        else
        {
            width = Convert.ToInt32(_size * proportion);
            height = _size;
        }

        if (width != -1 && height != -1)
            dest = new System.Drawing.Bitmap(src, width, height);
        else
            dest = src;

        try
        {
            using (System.IO.FileStream fw = new System.IO.FileStream(_saveFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
            {
                dest.Save(fw, src.RawFormat);
                fw.Close();
            }
        }
        finally
        {
            // Only a newly created bitmap is disposed here; src is released by its own using
            // block.
            if (dest != src)
                dest.Dispose();
        }
        }
        fs.Close();
    }

    /// <summary>
    /// Width and height are taken exactly as given, so the aspect ratio is not preserved.
    /// </summary>
    public static void SavePicture(string _saveFileName, System.IO.Stream _stream, int _width,int _height)
    {
        using (System.Drawing.Image src = System.Drawing.Bitmap.FromStream(_stream))
        using (System.Drawing.Bitmap bmp = new Bitmap(src, _width, _height))
        using (System.IO.FileStream fs = new System.IO.FileStream(_saveFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
        {
            bmp.Save(fs, src.RawFormat);
            fs.Close();
        }
    }

    public static void SavePicture(string _saveFileName, byte[] _bytes,int _width,int _height)
    {
        System.IO.MemoryStream fs = new System.IO.MemoryStream(_bytes);

        using (System.Drawing.Image src = System.Drawing.Image.FromStream(fs))
        {
        System.Drawing.Image dest;

        // Passing -1 for either dimension writes the image at its original size.
        if (_width != -1 && _height != -1)
            dest = new System.Drawing.Bitmap(src, _width, _height);
        else
            dest = src;

        try
        {
            using (System.IO.FileStream fw = new System.IO.FileStream(_saveFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
            {
                dest.Save(fw, src.RawFormat);
                fw.Close();
            }
        }
        finally
        {
            if (dest != src)
                dest.Dispose();
        }
        }
        fs.Close();
    }

    public static byte[] GetBytes(string _srcFileName, int _width, int _height)
    {
        byte[] _bytes = null;

        // The temporary file is named from Tool.GetGUID and placed in the application's base
        // directory.
        string tmpFile = "temp" + Tool.GetGUID() + ".bin";

        tmpFile = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, tmpFile);

        try
        {
            byte[] tmpBytes = IO.GetBytes(_srcFileName);

            SavePicture(tmpFile, tmpBytes, _width, _height);

            _bytes = IO.GetBytes(tmpFile);
        }
        catch (Exception e)
        {
            throw e;
        }
        finally
        {
            // The temporary file is removed whether the resize succeeded or threw.
            if(System.IO.File.Exists(tmpFile))
                System.IO.File.Delete(tmpFile);
        }


        return _bytes;
    }

    public static Byte[] ConvertToBytes(System.Drawing.Image _image)
    {
        if (_image == null)
            return null;

        System.IO.MemoryStream ms = new System.IO.MemoryStream();
        // Output is always PNG, whatever format the image was loaded from. A null image returns
        // null.
        _image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
        return ms.ToArray();
    }

    public static System.Drawing.Image ConvertToImage(Byte[] _bytes)
    {
        if (_bytes == null)
            return null;

        // The stream is left open because the returned Image keeps reading from it.
        System.IO.MemoryStream ms = new System.IO.MemoryStream(_bytes);

        return System.Drawing.Image.FromStream(ms);
    }

    public static string ConvertToBase64(System.Drawing.Image _img)
    {
        System.IO.MemoryStream ms = new System.IO.MemoryStream();
        // Encodes as PNG, so the result can be read back by the string overload of ConvertToImage.
        _img.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
        string _base64 = System.Convert.ToBase64String(ms.ToArray());
        return _base64;
    }

    /// <summary>
    /// 将字符串转换回图片
    /// </summary>
    /// <param name="_base64">字符串</param>
    public static Image ConvertToImage(string _base64)
    {
        // FromBase64String throws FormatException when the text is not valid Base64.
        System.IO.MemoryStream ms = new System.IO.MemoryStream(System.Convert.FromBase64String(_base64));
        return System.Drawing.Image.FromStream(ms);
    }

  }
}
