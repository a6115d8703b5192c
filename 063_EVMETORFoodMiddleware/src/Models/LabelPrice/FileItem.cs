/*
 * One file entry: name, version, hash and link, all strings.
 */
namespace EVMETOR.Food.Middleware.Models.LabelPrice
{
    public class FileItem
    {
        public string Name { set; get; }
        public string Ver { set; get; }
        public string Hash { set; get; }
        public string Link { set; get; }
    }
}
