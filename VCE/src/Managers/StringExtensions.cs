using System.Linq;

namespace VCE.Managers
{
    public static class StringExtensions
    {
        /// <summary>
        /// Removes the characters that are not printable: control characters such as CR, LF, tab
        /// and NUL that a scanner or an ECU adds. Spaces stay.
        /// </summary>
        public static string Cleanme(this string Text)
        {
            return new string(Text.Where(c => !char.IsControl(c)).ToArray());
        }
    }
}
