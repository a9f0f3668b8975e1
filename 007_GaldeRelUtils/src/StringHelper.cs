/*
 * Maps a WinForms key code to the character its key types, ignoring modifier keys.
 */
using System.Windows.Forms;

namespace GaldeRel.Utils
{
    public static class StringHelper
    {
        /// <summary>
        /// The character an unshifted key types on a US keyboard, or '\0' for a key that types none.
        /// </summary>
        public static char GetAsciiCharacter(Keys KeyCode)
        {
            // Masking with Keys.KeyCode strips the modifier bits: Keys.Shift | Keys.A becomes
            // Keys.A and gives 'a', so results are always lower case and unshifted.
            Keys Key = KeyCode & Keys.KeyCode;
            if (Key >= Keys.A && Key <= Keys.Z)
            {
                // Letter and digit codes are contiguous, so the offset gives the character:
                // Keys.D7 − Keys.D0 is 7, and '0' + 7 is '7'.
                return (char)('a' + (Key - Keys.A));
            }
            if (Key >= Keys.D0 && Key <= Keys.D9)
            {
                return (char)('0' + (Key - Keys.D0));
            }
            // Keypad digits give the same characters as the top-row digits; keypad operators map
            // to their symbols in the switch below.
            if (Key >= Keys.NumPad0 && Key <= Keys.NumPad9)
            {
                return (char)('0' + (Key - Keys.NumPad0));
            }
            switch (Key)
            {
                case Keys.Space: return ' ';
                case Keys.OemMinus:
                case Keys.Subtract: return '-';
                case Keys.OemPeriod:
                case Keys.Decimal: return '.';
                case Keys.Oemcomma: return ',';
                case Keys.OemQuestion:
                case Keys.Divide: return '/';
                case Keys.Multiply: return '*';
                case Keys.Add: return '+';
                case Keys.Oemplus: return '=';
                case Keys.OemSemicolon: return ';';
                case Keys.OemQuotes: return '\'';
                case Keys.OemOpenBrackets: return '[';
                case Keys.OemCloseBrackets: return ']';
                case Keys.OemPipe: return '\\';
                case Keys.Oemtilde: return '`';
                default: return '\0';
            }
        }
    }
}
