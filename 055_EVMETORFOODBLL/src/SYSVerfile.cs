/*
 * Returns the server-side version for a given file name by passing the name to one SYSVerfileDal
 * held by the object.
 */
namespace EVMETOR.FOOD.BLL
{
    public class SYSVerfile
    {
        EVMETOR.FOOD.DAL.SYSVerfileDal _dal = new EVMETOR.FOOD.DAL.SYSVerfileDal();
        /// <summary>
        ///  根据指定的文件获取服务器的版本
        /// </summary>
        /// <param name="fileName">指定的文件名</param>
        /// <returns>成功获取服务器的版本</returns>
        public string GetServerVersion(string fileName)
        {
            return _dal.GetServerVersion(fileName);
        }
    }
}
