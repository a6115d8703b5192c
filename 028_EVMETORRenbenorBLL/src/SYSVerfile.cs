/*
 * Exposes one lookup that passes a file name to SYSVerfileDal and returns the server version
 * string it reports.
 */
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.BLL
{
    public class SYSVerfile
    {
        public string GetServerVersion(string fileName)
        {
            return _dal.GetServerVersion(fileName);
        }


        private readonly SYSVerfileDal _dal = new SYSVerfileDal();

         
    }
}
