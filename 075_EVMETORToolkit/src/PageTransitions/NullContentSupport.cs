/*
 * Four-value enum numbered from 0, so None is 0 and Both is 3.
 */
namespace EVMETOR.Toolkit.PageTransitions
{
    public enum NullContentSupport
    {
        None,
        Old,
        New,
        Both
    }
}
