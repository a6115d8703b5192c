using System;

namespace EVMETOR.Utility
{
    /// <summary>
    /// A program version as the update service and the file versions write it ("9.0.1.15", an
    /// optional leading "v"); versions compare part by part.
    /// </summary>
    public class AppVersion : IComparable<AppVersion>
    {
        private readonly Version _value;

        private AppVersion(string text, Version value)
        {
            Version = text;
            _value = value;
        }

        /// <summary>
        /// The version text as it was given.
        /// </summary>
        public string Version { get; private set; }

        /// <summary>
        /// The version read from text, or null when text is no version.
        /// </summary>
        public static AppVersion TryParse(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }
            string trimmed = text.Trim().Trim('"');
            string number = trimmed.TrimStart('v', 'V');
            Version value;
            if (!System.Version.TryParse(number, out value))
            {
                return null;
            }
            return new AppVersion(trimmed, value);
        }

        public int CompareTo(AppVersion other)
        {
            if (ReferenceEquals(other, null))
            {
                return 1;
            }
            return _value.CompareTo(other._value);
        }

        private static int Compare(AppVersion a, AppVersion b)
        {
            if (ReferenceEquals(a, null))
            {
                return ReferenceEquals(b, null) ? 0 : -1;
            }
            return a.CompareTo(b);
        }

        public static bool operator <(AppVersion a, AppVersion b) { return Compare(a, b) < 0; }
        public static bool operator >(AppVersion a, AppVersion b) { return Compare(a, b) > 0; }
        public static bool operator ==(AppVersion a, AppVersion b) { return Compare(a, b) == 0; }
        public static bool operator !=(AppVersion a, AppVersion b) { return Compare(a, b) != 0; }

        public override bool Equals(object obj)
        {
            return Compare(this, obj as AppVersion) == 0;
        }

        public override int GetHashCode()
        {
            return _value.GetHashCode();
        }

        public override string ToString()
        {
            return Version;
        }
    }
}
