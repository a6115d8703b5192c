namespace Microsoft.WinControls.Default.PictureBrowser
{
    /// <summary>
    /// What one picture tile shows: Content (a file path, a byte array or an Image) and its footer;
    /// the tile fills FileName and Bytes when it loads the picture, and the browser saves them back.
    /// </summary>
    public class PictureItemData
    {
        public object Content { get; set; }

        public string Footer { get; set; }

        public string FileName { get; set; }

        public byte[] Bytes { get; set; }
    }
}
