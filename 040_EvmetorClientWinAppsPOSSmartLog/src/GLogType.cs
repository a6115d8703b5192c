namespace Evmetor.Client.WinApps.POS.SmartLog
{
}
