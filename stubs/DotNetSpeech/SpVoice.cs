// Stand-in for the SAPI speech COM interop (DotNetSpeech): speech output is a device that is not
// rebuilt here. It offers one voice and writes the text it speaks to the console; the last
// spoken text and rate stay readable on the object.
using System;
using System.Collections;
using System.Collections.Generic;

namespace DotNetSpeech
{
    public enum SpeechVoiceSpeakFlags
    {
        SVSFDefault = 0,
        SVSFlagsAsync = 1,
        SVSFPurgeBeforeSpeak = 2
    }

    public class SpObjectToken
    {
        public SpObjectToken(string id, string description)
        {
            Id = id;
            Description = description;
        }

        public string Id { get; private set; }
        public string Description { get; private set; }

        public string GetDescription(int locale = 0)
        {
            return Description;
        }
    }

    public interface ISpeechObjectTokens : IEnumerable
    {
        int Count { get; }
        SpObjectToken Item(int index);
    }

    public class SpVoice
    {
        private class Tokens : ISpeechObjectTokens
        {
            private readonly List<SpObjectToken> _items = new List<SpObjectToken>
            {
                new SpObjectToken(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Speech\Voices\Tokens\StandIn", "Stand-in voice")
            };

            public int Count { get { return _items.Count; } }

            public SpObjectToken Item(int index) { return _items[index]; }

            public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
        }

        public SpObjectToken Voice { get; set; }
        public int Rate { get; set; }
        public int Volume { get; set; }
        public string LastSpoken { get; private set; }

        public ISpeechObjectTokens GetVoices(string requiredAttributes, string optionalAttributes)
        {
            return new Tokens();
        }

        public int Speak(string text, SpeechVoiceSpeakFlags flags)
        {
            LastSpoken = text;
            Console.WriteLine(text);
            return 0;
        }

        // Speak produces no sound here, so it is always done.
        public bool WaitUntilDone(int msTimeout)
        {
            return true;
        }
    }
}
