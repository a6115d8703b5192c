// Stand-in for the speech engine's voice object (SAPI SpVoice): no speech engine can be had here,
// so it lists no voices and speaks nothing.
namespace SpeechLib
{
    public interface ISpeechVoice
    {
        ISpeechObjectTokens GetVoices(string requiredAttributes, string optionalAttributes);
    }

    public class SpVoice : ISpeechVoice
    {
        public ISpeechObjectTokens GetVoices(string requiredAttributes, string optionalAttributes)
        {
            return null;
        }
    }
}
