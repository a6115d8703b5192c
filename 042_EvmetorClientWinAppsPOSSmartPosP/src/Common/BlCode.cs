/*
 * Result codes: 0 normal, 1 prompt and exit, 2 prompt only.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common
{
    public enum BlCode
    {
        Normal = 0,
        PromptAndExit = 1,
        Prompt = 2
    }
}
