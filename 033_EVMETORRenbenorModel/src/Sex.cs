/*
 * Male = 1, Female = 2; default(Sex) is 0, which no member names.
 */
namespace EVMETOR.Renbenor.Model
{
    public enum Sex
    {
        Male=1,
        Female=2
    }
}
