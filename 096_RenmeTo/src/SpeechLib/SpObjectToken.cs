using System.Runtime.InteropServices;

namespace SpeechLib
{
    /// <summary>
    /// Embedded interop type of the speech object token class (the item type of
    /// ISpeechObjectTokens): the class interface, on ISpeechObjectToken's GUID.
    /// </summary>
    [Guid("C74A3ADC-B727-4500-A84A-B526721C8B8C"), TypeIdentifier]
    [ComImport]
    public interface SpObjectToken : ISpeechObjectToken
    {
    }
}
