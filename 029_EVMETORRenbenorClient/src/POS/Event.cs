/*
 * Declares BackEvent, a parameterless void delegate, distinct from the UControls one.
 */
namespace EVMETOR.Renbenor.Client.POS
{
    public delegate void BackEvent();
}
