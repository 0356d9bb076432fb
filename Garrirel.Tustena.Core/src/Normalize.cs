/*
 * Replaces accented, decorated and look-alike Latin characters in a string with plain ASCII text,
 * using one static lookup table shared by every call. NormalizeLatin is the only public entry
 * point: it first makes sure the table exists, calling InitConversionTable, which calls
 * NormalizationTable to build it. It then walks the input one UTF-16 char at a time and appends
 * either the table's replacement string or the original char. A replacement may be one letter,
 * several letters, a digit, punctuation or nothing, so the output can be longer or shorter than
 * the input. Characters without an entry, including all plain ASCII, are copied through unchanged.
 */
using System;
using System.Linq;

namespace Garrirel.Tustena.Core
{
    /// <summary>
    /// Holds no instance state. All of its work goes through static members and one shared lookup
    /// table.
    /// </summary>
    public class Normalize
    {
        #region Call
        /// <summary>
        /// Normalizza i caratteri non latini e restituisce la controparte latina in caso di lettera con accento, lascia invariati i caratteri non presenti in tabella
        /// </summary>
        public static string NormalizeLatin(string latinStr)
        {
            // The result is built by appending one piece per input char, so its length is the sum
            // of the piece lengths. For example, "Città" gives "C", "i", "t", "t" and then "a" for
            // 'à', which yields "Citta".
            string returnVal = string.Empty;
            // The table is built on the first call and kept in a static field, so every later call
            // reuses it for the life of the application domain. The lock makes a second thread wait
            // until the first has filled the table.
            lock (tableLock)
            if (conversionTable == null)
                InitConversionTable();
            // A null argument throws NullReferenceException when Length is read. An empty string
            // skips the loop and returns string.Empty.
            for (int i = 0; i < latinStr.Length; ++i)
            {
                // Each iteration reads one UTF-16 code unit. Every key in the table is a single
                // character from the Basic Multilingual Plane, so a character outside that plane
                // arrives as two surrogate halves, neither half matches, and both are copied
                // through unchanged.
                char c = latinStr[i];
                // The table is keyed by boxed char values, and char equality compares code points.
                // Only an exact code-point match is replaced, so a letter written as a base letter
                // plus a combining accent is left unchanged.
                if (conversionTable.Contains(c))
                    returnVal += conversionTable[c];
                else
                    returnVal += c;
            }
            // A new string is returned even when no character matched, so for ASCII-only input the
            // result is equal in content to the argument.
            return returnVal;
        }
        #endregion
        #region Funzioni

        /// <summary>
        /// Stays null until the first NormalizeLatin call builds it, and is never reset afterwards.
        /// It is a non-generic Hashtable, so keys are stored as boxed chars, and values come back
        /// as object and are turned into text when they are appended to the result string.
        /// </summary>
        private static System.Collections.Hashtable conversionTable;
        /// <summary>
        /// Every thread locks this one readonly object. That is why only the first caller to get
        /// the lock sees a null table and builds it, and later callers find it already set.
        /// </summary>
        private static readonly object tableLock = new object();
        /// <summary>
        /// This method builds the table only while the static field is still null and hands back
        /// the shared instance. NormalizeLatin calls it only for the side effect of filling the
        /// field.
        /// </summary>
        private static System.Collections.Hashtable InitConversionTable()
        {
            // This repeats the null test the caller has already made. When reached from
            // NormalizeLatin it runs inside the lock, so both tests see the same state and the
            // table is built at most once per application domain on that path.
            if (conversionTable == null)
                NormalizationTable();

            // Returns the same shared instance that NormalizeLatin then reads directly through the
            // field. The return value adds no separate copy.
            return conversionTable;
        }

        /// <summary>
        /// Every key must be added only once, because Hashtable.Add throws ArgumentException on a
        /// duplicate key. A repeated entry would make the first NormalizeLatin call fail before any
        /// text is converted. Look-alike characters such as the Kelvin and Ångström signs are
        /// separate code points from K and Å, so they do not collide.
        /// </summary>
        private static void NormalizationTable()
        {
            // A new Hashtable replaces any previous one, so calling this method a second time
            // rebuilds the whole table rather than adding to it.
            conversionTable = new System.Collections.Hashtable();

            // Keys are single chars, and values are strings so that one character can expand to
            // several, as with 'Æ' to "AE".
            conversionTable.Add('ª', "a");
            // The two ordinal indicators map to lowercase letters. For example, "1º" becomes "1o"
            // and "2ª" becomes "2a".
            conversionTable.Add('º', "o");
            // From here to 'Ý', each accented capital of the Latin-1 range maps to its unaccented
            // capital. For example, "ÀÉÎ" becomes "AEI".
            conversionTable.Add('À', "A");
            conversionTable.Add('Á', "A");
            conversionTable.Add('Â', "A");
            conversionTable.Add('Ã', "A");
            conversionTable.Add('Ä', "A");
            conversionTable.Add('Å', "A");
            conversionTable.Add('Æ', "AE");
            conversionTable.Add('Ç', "C");
            conversionTable.Add('È', "E");
            conversionTable.Add('É', "E");
            conversionTable.Add('Ê', "E");
            conversionTable.Add('Ë', "E");
            conversionTable.Add('Ì', "I");
            conversionTable.Add('Í', "I");
            conversionTable.Add('Î', "I");
            conversionTable.Add('Ï', "I");
            // Letters with a bar or stroke, such as this one and 'Ø' below, are treated like
            // accented letters and reduced to the plain base letter.
            conversionTable.Add('Ð', "D");
            conversionTable.Add('Ñ', "N");
            conversionTable.Add('Ò', "O");
            conversionTable.Add('Ó', "O");
            conversionTable.Add('Ô', "O");
            conversionTable.Add('Õ', "O");
            conversionTable.Add('Ö', "O");
            conversionTable.Add('Ø', "O");
            conversionTable.Add('Ù', "U");
            conversionTable.Add('Ú', "U");
            conversionTable.Add('Û', "U");
            conversionTable.Add('Ü', "U");
            conversionTable.Add('Ý', "Y");
            // Some entries expand to mixed-case pairs, such as "Th" here. Comparisons of the
            // output should therefore apply their own case rules.
            conversionTable.Add('Þ', "Th");
            // This is one of the entries that lengthens the text. "Straße" has 6 chars and becomes
            // "Strasse" with 7, so a position in the result does not line up with the same
            // position in the input once any multi-letter entry has been used.
            conversionTable.Add('ß', "ss");
            // The lowercase Latin-1 letters mirror the capitals above them, each reducing to its
            // small base letter. For example, "perché" becomes "perche".
            conversionTable.Add('à', "a");
            conversionTable.Add('á', "a");
            conversionTable.Add('â', "a");
            conversionTable.Add('ã', "a");
            conversionTable.Add('ä', "a");
            conversionTable.Add('å', "a");
            conversionTable.Add('æ', "ae");
            conversionTable.Add('ç', "c");
            conversionTable.Add('è', "e");
            conversionTable.Add('é', "e");
            conversionTable.Add('ê', "e");
            conversionTable.Add('ë', "e");
            conversionTable.Add('ì', "i");
            conversionTable.Add('í', "i");
            conversionTable.Add('î', "i");
            conversionTable.Add('ï', "i");
            conversionTable.Add('ð', "d");
            conversionTable.Add('ñ', "n");
            conversionTable.Add('ò', "o");
            conversionTable.Add('ó', "o");
            conversionTable.Add('ô', "o");
            conversionTable.Add('õ', "o");
            conversionTable.Add('ö', "o");
            conversionTable.Add('ø', "o");
            conversionTable.Add('ù', "u");
            conversionTable.Add('ú', "u");
            conversionTable.Add('û', "u");
            conversionTable.Add('ü', "u");
            conversionTable.Add('ý', "y");
            conversionTable.Add('þ', "th");
            // The lowercase 'ÿ' sits here in code-point order, and its capital partner appears
            // much later in the table, where it also maps to the plain letter.
            conversionTable.Add('ÿ', "y");
            // From here to 'ž', the entries come mostly in capital and small pairs in code-point
            // order. Each capital maps to an ASCII capital and each small letter to an ASCII small
            // letter, so the case of the input is kept.
            conversionTable.Add('Ā', "A");
            conversionTable.Add('ā', "a");
            conversionTable.Add('Ă', "A");
            conversionTable.Add('ă', "a");
            conversionTable.Add('Ą', "A");
            conversionTable.Add('ą', "a");
            conversionTable.Add('Ć', "C");
            conversionTable.Add('ć', "c");
            conversionTable.Add('Ĉ', "C");
            conversionTable.Add('ĉ', "c");
            conversionTable.Add('Ċ', "C");
            conversionTable.Add('ċ', "c");
            conversionTable.Add('Č', "C");
            conversionTable.Add('č', "c");
            conversionTable.Add('Ď', "D");
            conversionTable.Add('ď', "d");
            conversionTable.Add('Đ', "D");
            conversionTable.Add('đ', "d");
            conversionTable.Add('Ē', "E");
            conversionTable.Add('ē', "e");
            conversionTable.Add('Ĕ', "E");
            conversionTable.Add('ĕ', "e");
            conversionTable.Add('Ė', "E");
            conversionTable.Add('ė', "e");
            conversionTable.Add('Ę', "E");
            conversionTable.Add('ę', "e");
            conversionTable.Add('Ě', "E");
            conversionTable.Add('ě', "e");
            conversionTable.Add('Ĝ', "G");
            conversionTable.Add('ĝ', "g");
            conversionTable.Add('Ğ', "G");
            conversionTable.Add('ğ', "g");
            conversionTable.Add('Ġ', "G");
            conversionTable.Add('ġ', "g");
            conversionTable.Add('Ģ', "G");
            conversionTable.Add('ģ', "g");
            conversionTable.Add('Ĥ', "H");
            conversionTable.Add('ĥ', "h");
            conversionTable.Add('Ħ', "H");
            conversionTable.Add('ħ', "h");
            conversionTable.Add('Ĩ', "I");
            conversionTable.Add('ĩ', "i");
            conversionTable.Add('Ī', "I");
            conversionTable.Add('ī', "i");
            conversionTable.Add('Ĭ', "I");
            conversionTable.Add('ĭ', "i");
            conversionTable.Add('Į', "I");
            conversionTable.Add('į', "i");
            conversionTable.Add('İ', "I");
            conversionTable.Add('ı', "i");
            // These two ligature letters expand to two letters each, keeping the case of the input
            // form: capital to "IJ", small to "ij".
            conversionTable.Add('Ĳ', "IJ");
            conversionTable.Add('ĳ', "ij");
            conversionTable.Add('Ĵ', "J");
            conversionTable.Add('ĵ', "j");
            conversionTable.Add('Ķ', "K");
            conversionTable.Add('ķ', "k");
            // This small letter has no capital entry next to it in the table. It maps to "k", the
            // same as the small k with cedilla on the line above.
            conversionTable.Add('ĸ', "k");
            conversionTable.Add('Ĺ', "L");
            conversionTable.Add('ĺ', "l");
            conversionTable.Add('Ļ', "L");
            conversionTable.Add('ļ', "l");
            conversionTable.Add('Ľ', "L");
            conversionTable.Add('ľ', "l");
            conversionTable.Add('Ŀ', "L");
            conversionTable.Add('ŀ', "l");
            conversionTable.Add('Ł', "L");
            conversionTable.Add('ł', "l");
            conversionTable.Add('Ń', "N");
            conversionTable.Add('ń', "n");
            conversionTable.Add('Ņ', "N");
            conversionTable.Add('ņ', "n");
            conversionTable.Add('Ň', "N");
            conversionTable.Add('ň', "n");
            // This is the only entry here whose value starts with an apostrophe. The result of
            // NormalizeLatin can therefore contain punctuation even when the input held only
            // letters.
            conversionTable.Add('ŉ', "'n");
            // This pair expands to two letters, "NG" and "ng", so one input char becomes two
            // output chars.
            conversionTable.Add('Ŋ', "NG");
            conversionTable.Add('ŋ', "ng");
            conversionTable.Add('Ō', "O");
            conversionTable.Add('ō', "o");
            conversionTable.Add('Ŏ', "O");
            conversionTable.Add('ŏ', "o");
            conversionTable.Add('Ő', "O");
            conversionTable.Add('ő', "o");
            conversionTable.Add('Œ', "OE");
            conversionTable.Add('œ', "oe");
            conversionTable.Add('Ŕ', "R");
            conversionTable.Add('ŕ', "r");
            conversionTable.Add('Ŗ', "R");
            conversionTable.Add('ŗ', "r");
            conversionTable.Add('Ř', "R");
            conversionTable.Add('ř', "r");
            conversionTable.Add('Ś', "S");
            conversionTable.Add('ś', "s");
            conversionTable.Add('Ŝ', "S");
            conversionTable.Add('ŝ', "s");
            conversionTable.Add('Ş', "S");
            conversionTable.Add('ş', "s");
            conversionTable.Add('Š', "S");
            conversionTable.Add('š', "s");
            conversionTable.Add('Ţ', "T");
            conversionTable.Add('ţ', "t");
            conversionTable.Add('Ť', "T");
            conversionTable.Add('ť', "t");
            conversionTable.Add('Ŧ', "T");
            conversionTable.Add('ŧ', "t");
            conversionTable.Add('Ũ', "U");
            conversionTable.Add('ũ', "u");
            conversionTable.Add('Ū', "U");
            conversionTable.Add('ū', "u");
            conversionTable.Add('Ŭ', "U");
            conversionTable.Add('ŭ', "u");
            conversionTable.Add('Ů', "U");
            conversionTable.Add('ů', "u");
            conversionTable.Add('Ű', "U");
            conversionTable.Add('ű', "u");
            conversionTable.Add('Ų', "U");
            conversionTable.Add('ų', "u");
            conversionTable.Add('Ŵ', "W");
            conversionTable.Add('ŵ', "w");
            conversionTable.Add('Ŷ', "Y");
            conversionTable.Add('ŷ', "y");
            // The capital partner of 'ÿ' from the Latin-1 lowercase block sits here in code-point
            // order. It maps to "Y" to match that entry's "y".
            conversionTable.Add('Ÿ', "Y");
            conversionTable.Add('Ź', "Z");
            conversionTable.Add('ź', "z");
            conversionTable.Add('Ż', "Z");
            conversionTable.Add('ż', "z");
            conversionTable.Add('Ž', "Z");
            conversionTable.Add('ž', "z");
            // The long s maps to "s". Text written with it, such as "ſun", compares equal to the
            // plain spelling "sun" after normalization.
            conversionTable.Add('ſ', "s");
            // From here, many keys are not accented letters but letters with hooks or other
            // changed shapes, or turned and reversed letters. Each is given one ASCII replacement,
            // which may be a letter, a pair of letters or a digit.
            conversionTable.Add('ƀ', "b");
            conversionTable.Add('Ɓ', "B");
            conversionTable.Add('Ƃ', "B");
            conversionTable.Add('ƃ', "b");
            // These two keys map to the digit "6", and later entries map to "2" and "5". A caller
            // that expects letters-only output from NormalizeLatin must allow for digits here.
            conversionTable.Add('Ƅ', "6");
            conversionTable.Add('ƅ', "6");
            conversionTable.Add('Ɔ', "O");
            conversionTable.Add('Ƈ', "C");
            conversionTable.Add('ƈ', "c");
            conversionTable.Add('Ɖ', "D");
            conversionTable.Add('Ɗ', "D");
            conversionTable.Add('Ƌ', "D");
            conversionTable.Add('ƌ', "d");
            conversionTable.Add('ƍ', "d");
            conversionTable.Add('Ǝ', "E");
            conversionTable.Add('Ə', "E");
            conversionTable.Add('Ɛ', "E");
            conversionTable.Add('Ƒ', "F");
            conversionTable.Add('ƒ', "f");
            conversionTable.Add('Ɠ', "G");
            conversionTable.Add('Ɣ', "G");
            // This small letter expands to "hv". Its capital partner appears further down in
            // code-point order and maps to "HV".
            conversionTable.Add('ƕ', "hv");
            conversionTable.Add('Ɩ', "I");
            conversionTable.Add('Ɨ', "I");
            conversionTable.Add('Ƙ', "K");
            conversionTable.Add('ƙ', "k");
            conversionTable.Add('ƚ', "l");
            conversionTable.Add('ƛ', "l");
            conversionTable.Add('Ɯ', "M");
            conversionTable.Add('Ɲ', "N");
            conversionTable.Add('ƞ', "n");
            conversionTable.Add('Ɵ', "O");
            conversionTable.Add('Ơ', "O");
            conversionTable.Add('ơ', "o");
            // This pair expands to two letters, "OI" and "oi", following the same case rule as the
            // other multi-letter entries.
            conversionTable.Add('Ƣ', "OI");
            conversionTable.Add('ƣ', "oi");
            conversionTable.Add('Ƥ', "P");
            conversionTable.Add('ƥ', "p");
            // This capital maps to the two capitals "YR", so a single input char adds two chars to
            // the output.
            conversionTable.Add('Ʀ', "YR");
            conversionTable.Add('Ƨ', "2");
            conversionTable.Add('ƨ', "2");
            conversionTable.Add('Ʃ', "S");
            conversionTable.Add('ƪ', "s");
            conversionTable.Add('ƫ', "t");
            conversionTable.Add('Ƭ', "T");
            conversionTable.Add('ƭ', "t");
            conversionTable.Add('Ʈ', "T");
            conversionTable.Add('Ư', "U");
            conversionTable.Add('ư', "u");
            conversionTable.Add('Ʊ', "U");
            conversionTable.Add('Ʋ', "V");
            conversionTable.Add('Ƴ', "Y");
            conversionTable.Add('ƴ', "y");
            conversionTable.Add('Ƶ', "Z");
            conversionTable.Add('ƶ', "z");
            conversionTable.Add('Ʒ', "Z");
            conversionTable.Add('Ƹ', "Z");
            conversionTable.Add('ƹ', "z");
            conversionTable.Add('ƺ', "z");
            conversionTable.Add('ƻ', "2");
            conversionTable.Add('Ƽ', "5");
            conversionTable.Add('ƽ', "5");
            // The empty value removes this character from the output instead of replacing it.
            conversionTable.Add('ƾ', "");
            conversionTable.Add('ƿ', "w");
            // These four keys all map to an exclamation mark, so they bring punctuation into the
            // result rather than a letter.
            conversionTable.Add('ǀ', "!");
            conversionTable.Add('ǁ', "!");
            conversionTable.Add('ǂ', "!");
            conversionTable.Add('ǃ', "!");
            // The three forms of each digraph letter expand to two ASCII letters each, so a
            // capital, title-case or small form may each produce a different-case pair.
            conversionTable.Add('Ǆ', "DZ");
            conversionTable.Add('ǅ', "DZ");
            conversionTable.Add('ǆ', "dz");
            conversionTable.Add('Ǉ', "LJ");
            // Among the three title-case digraph keys in this group, this is the only one whose
            // value keeps mixed case, "Lj". The title-case forms on the lines just above and below
            // map to all-capital "DZ" and "NJ".
            conversionTable.Add('ǈ', "Lj");
            conversionTable.Add('ǉ', "lj");
            conversionTable.Add('Ǌ', "NJ");
            conversionTable.Add('ǋ', "NJ");
            conversionTable.Add('ǌ', "nj");
            // From here to 'ǜ', letters with a caron and other marks on a/i/o/u collapse to the
            // plain vowel, keeping case. For example, "Ǎǐ" becomes "Ai".
            conversionTable.Add('Ǎ', "A");
            conversionTable.Add('ǎ', "a");
            conversionTable.Add('Ǐ', "I");
            conversionTable.Add('ǐ', "i");
            conversionTable.Add('Ǒ', "O");
            conversionTable.Add('ǒ', "o");
            conversionTable.Add('Ǔ', "U");
            conversionTable.Add('ǔ', "u");
            // These letters carry a diaeresis plus a second mark, and both marks are dropped
            // together. 'Ǖ' becomes "U" and 'ǜ' becomes "u", the same as a plain 'Ü' or 'ü'.
            conversionTable.Add('Ǖ', "U");
            conversionTable.Add('ǖ', "u");
            conversionTable.Add('Ǘ', "U");
            conversionTable.Add('ǘ', "u");
            conversionTable.Add('Ǚ', "U");
            conversionTable.Add('ǚ', "u");
            conversionTable.Add('Ǜ', "U");
            conversionTable.Add('ǜ', "u");
            // This turned small e maps to plain "e", so it folds together with the ordinary letter
            // in the output.
            conversionTable.Add('ǝ', "e");
            conversionTable.Add('Ǟ', "A");
            conversionTable.Add('ǟ', "a");
            conversionTable.Add('Ǡ', "A");
            conversionTable.Add('ǡ', "a");
            conversionTable.Add('Ǣ', "AE");
            conversionTable.Add('ǣ', "ae");
            conversionTable.Add('Ǥ', "G");
            conversionTable.Add('ǥ', "g");
            conversionTable.Add('Ǧ', "G");
            conversionTable.Add('ǧ', "g");
            conversionTable.Add('Ǩ', "K");
            conversionTable.Add('ǩ', "k");
            conversionTable.Add('Ǫ', "O");
            conversionTable.Add('ǫ', "o");
            conversionTable.Add('Ǭ', "O");
            conversionTable.Add('ǭ', "o");
            conversionTable.Add('Ǯ', "Z");
            conversionTable.Add('ǯ', "z");
            conversionTable.Add('ǰ', "j");
            // These three digraph keys are separate code points from the three given earlier in
            // this group, so Hashtable.Add accepts both sets. Both sets yield the same "DZ", "DZ"
            // and "dz" values.
            conversionTable.Add('Ǳ', "DZ");
            conversionTable.Add('ǲ', "DZ");
            conversionTable.Add('ǳ', "dz");
            conversionTable.Add('Ǵ', "G");
            conversionTable.Add('ǵ', "g");
            // The capital partner of the earlier 'ƕ' entry maps to "HV", matching that entry's
            // "hv" in lower case.
            conversionTable.Add('Ƕ', "HV");
            conversionTable.Add('Ƿ', "W");
            conversionTable.Add('Ǹ', "N");
            conversionTable.Add('ǹ', "n");
            conversionTable.Add('Ǻ', "A");
            conversionTable.Add('ǻ', "a");
            conversionTable.Add('Ǽ', "AE");
            conversionTable.Add('ǽ', "ae");
            conversionTable.Add('Ǿ', "O");
            conversionTable.Add('ǿ', "o");
            conversionTable.Add('Ȁ', "A");
            conversionTable.Add('ȁ', "a");
            conversionTable.Add('Ȃ', "A");
            conversionTable.Add('ȃ', "a");
            conversionTable.Add('Ȅ', "E");
            conversionTable.Add('ȅ', "e");
            conversionTable.Add('Ȇ', "E");
            conversionTable.Add('ȇ', "e");
            conversionTable.Add('Ȉ', "I");
            conversionTable.Add('ȉ', "i");
            conversionTable.Add('Ȋ', "I");
            conversionTable.Add('ȋ', "i");
            conversionTable.Add('Ȍ', "O");
            conversionTable.Add('ȍ', "o");
            conversionTable.Add('Ȏ', "O");
            conversionTable.Add('ȏ', "o");
            conversionTable.Add('Ȑ', "R");
            conversionTable.Add('ȑ', "r");
            conversionTable.Add('Ȓ', "R");
            conversionTable.Add('ȓ', "r");
            conversionTable.Add('Ȕ', "U");
            conversionTable.Add('ȕ', "u");
            conversionTable.Add('Ȗ', "U");
            conversionTable.Add('ȗ', "u");
            // The comma-below S and T letters here, and the cedilla forms entered earlier, all
            // reduce to plain S/s and T/t. Text written with either form therefore gives the same
            // output.
            conversionTable.Add('Ș', "S");
            conversionTable.Add('ș', "s");
            conversionTable.Add('Ț', "T");
            conversionTable.Add('ț', "t");
            conversionTable.Add('Ȝ', "Z");
            conversionTable.Add('ȝ', "z");
            conversionTable.Add('Ȟ', "H");
            conversionTable.Add('ȟ', "h");
            conversionTable.Add('Ƞ', "N");
            conversionTable.Add('ȡ', "d");
            conversionTable.Add('Ȣ', "OU");
            conversionTable.Add('ȣ', "ou");
            conversionTable.Add('Ȥ', "Z");
            conversionTable.Add('ȥ', "z");
            conversionTable.Add('Ȧ', "A");
            conversionTable.Add('ȧ', "a");
            conversionTable.Add('Ȩ', "E");
            conversionTable.Add('ȩ', "e");
            conversionTable.Add('Ȫ', "O");
            conversionTable.Add('ȫ', "o");
            conversionTable.Add('Ȭ', "O");
            conversionTable.Add('ȭ', "o");
            conversionTable.Add('Ȯ', "O");
            conversionTable.Add('ȯ', "o");
            conversionTable.Add('Ȱ', "O");
            conversionTable.Add('ȱ', "o");
            conversionTable.Add('Ȳ', "Y");
            conversionTable.Add('ȳ', "y");
            conversionTable.Add('ȴ', "l");
            conversionTable.Add('ȵ', "n");
            conversionTable.Add('ȶ', "t");
            // From here, the keys are phonetic letters that exist only in small form. Most map to
            // one small ASCII letter, but the small-capital forms among them, such as 'ɢ', 'ɪ',
            // 'ɴ' and 'ʀ', map to ASCII capitals.
            conversionTable.Add('ɐ', "a");
            conversionTable.Add('ɑ', "a");
            conversionTable.Add('ɒ', "a");
            conversionTable.Add('ɓ', "b");
            conversionTable.Add('ɔ', "o");
            conversionTable.Add('ɕ', "c");
            conversionTable.Add('ɖ', "d");
            conversionTable.Add('ɗ', "d");
            conversionTable.Add('ɘ', "e");
            conversionTable.Add('ə', "e");
            conversionTable.Add('ɚ', "e");
            conversionTable.Add('ɛ', "e");
            conversionTable.Add('ɜ', "e");
            conversionTable.Add('ɝ', "e");
            conversionTable.Add('ɞ', "e");
            conversionTable.Add('ɟ', "j");
            conversionTable.Add('ɠ', "g");
            conversionTable.Add('ɡ', "g");
            // This small capital maps to uppercase "G". A lowercase-looking input character can
            // therefore produce an uppercase output letter.
            conversionTable.Add('ɢ', "G");
            conversionTable.Add('ɣ', "g");
            conversionTable.Add('ɤ', "y");
            conversionTable.Add('ɥ', "h");
            conversionTable.Add('ɦ', "h");
            conversionTable.Add('ɧ', "h");
            conversionTable.Add('ɨ', "i");
            conversionTable.Add('ɩ', "i");
            conversionTable.Add('ɪ', "I");
            conversionTable.Add('ɫ', "l");
            conversionTable.Add('ɬ', "l");
            conversionTable.Add('ɭ', "l");
            // This key expands to the two letters "lz", and others nearby expand to "ph", "dz",
            // "ts", "fn" and "ls". Output from this region can grow by one char per matched key.
            conversionTable.Add('ɮ', "lz");
            conversionTable.Add('ɯ', "m");
            conversionTable.Add('ɰ', "m");
            conversionTable.Add('ɱ', "m");
            conversionTable.Add('ɲ', "n");
            conversionTable.Add('ɳ', "n");
            conversionTable.Add('ɴ', "N");
            conversionTable.Add('ɵ', "o");
            conversionTable.Add('ɶ', "OE");
            conversionTable.Add('ɷ', "o");
            // This maps to the two letters "ph" rather than to a single letter.
            conversionTable.Add('ɸ', "ph");
            conversionTable.Add('ɹ', "r");
            conversionTable.Add('ɺ', "r");
            conversionTable.Add('ɻ', "r");
            conversionTable.Add('ɼ', "r");
            conversionTable.Add('ɽ', "r");
            conversionTable.Add('ɾ', "r");
            conversionTable.Add('ɿ', "r");
            conversionTable.Add('ʀ', "R");
            conversionTable.Add('ʁ', "r");
            conversionTable.Add('ʂ', "s");
            conversionTable.Add('ʃ', "s");
            conversionTable.Add('ʄ', "j");
            conversionTable.Add('ʅ', "s");
            conversionTable.Add('ʆ', "s");
            conversionTable.Add('ʇ', "y");
            conversionTable.Add('ʈ', "t");
            conversionTable.Add('ʉ', "u");
            conversionTable.Add('ʊ', "u");
            conversionTable.Add('ʋ', "u");
            conversionTable.Add('ʌ', "v");
            conversionTable.Add('ʍ', "w");
            conversionTable.Add('ʎ', "y");
            conversionTable.Add('ʏ', "Y");
            conversionTable.Add('ʐ', "z");
            conversionTable.Add('ʑ', "z");
            conversionTable.Add('ʒ', "z");
            conversionTable.Add('ʓ', "z");
            // These keys and several after them map to a single apostrophe, which adds to the
            // punctuation the output can hold alongside the earlier "'n" and "!" entries.
            conversionTable.Add('ʔ', "'");
            conversionTable.Add('ʕ', "'");
            conversionTable.Add('ʖ', "'");
            conversionTable.Add('ʗ', "C");
            conversionTable.Add('ʘ', "O");
            conversionTable.Add('ʙ', "B");
            conversionTable.Add('ʚ', "e");
            conversionTable.Add('ʛ', "G");
            conversionTable.Add('ʜ', "H");
            conversionTable.Add('ʝ', "j");
            conversionTable.Add('ʞ', "k");
            conversionTable.Add('ʟ', "L");
            conversionTable.Add('ʠ', "q");
            conversionTable.Add('ʡ', "'");
            conversionTable.Add('ʢ', "'");
            conversionTable.Add('ʣ', "dz");
            conversionTable.Add('ʤ', "dz");
            conversionTable.Add('ʥ', "dz");
            conversionTable.Add('ʦ', "ts");
            conversionTable.Add('ʧ', "ts");
            // The empty value removes this character from the output, as the other empty entry
            // does.
            conversionTable.Add('ʨ', "");
            conversionTable.Add('ʩ', "fn");
            conversionTable.Add('ʪ', "ls");
            conversionTable.Add('ʫ', "lz");
            conversionTable.Add('ʬ', "w");
            conversionTable.Add('ʭ', "t");
            conversionTable.Add('ʮ', "h");
            conversionTable.Add('ʯ', "h");
            // The superscript modifier letters from here map to ordinary letters, which then join
            // the letters around them. For example, "kʰ" becomes "kh", which cannot be told apart
            // from a plain "kh".
            conversionTable.Add('ʰ', "h");
            conversionTable.Add('ʱ', "h");
            conversionTable.Add('ʲ', "j");
            conversionTable.Add('ʳ', "r");
            conversionTable.Add('ʴ', "r");
            conversionTable.Add('ʵ', "r");
            conversionTable.Add('ʶ', "R");
            conversionTable.Add('ʷ', "w");
            conversionTable.Add('ʸ', "y");
            // More superscript modifier letters reduce to their plain small forms. The last one
            // maps to an apostrophe rather than a letter.
            conversionTable.Add('ˡ', "l");
            conversionTable.Add('ˢ', "s");
            conversionTable.Add('ˣ', "x");
            conversionTable.Add('ˤ', "'");
            // From here to 'ᴥ', most keys are small-capital letters and they map to ASCII
            // capitals. Together with 'ʙ' entered earlier, "ᴀʙᴄ" becomes "ABC", so normalized text
            // can contain more capitals than the input showed.
            conversionTable.Add('ᴀ', "A");
            conversionTable.Add('ᴁ', "AE");
            conversionTable.Add('ᴂ', "ae");
            conversionTable.Add('ᴃ', "B");
            conversionTable.Add('ᴄ', "C");
            conversionTable.Add('ᴅ', "D");
            conversionTable.Add('ᴆ', "TH");
            conversionTable.Add('ᴇ', "E");
            conversionTable.Add('ᴈ', "e");
            conversionTable.Add('ᴉ', "i");
            conversionTable.Add('ᴊ', "J");
            conversionTable.Add('ᴋ', "K");
            conversionTable.Add('ᴌ', "L");
            conversionTable.Add('ᴍ', "M");
            conversionTable.Add('ᴎ', "N");
            conversionTable.Add('ᴏ', "O");
            conversionTable.Add('ᴐ', "O");
            conversionTable.Add('ᴑ', "o");
            conversionTable.Add('ᴒ', "o");
            conversionTable.Add('ᴓ', "o");
            conversionTable.Add('ᴔ', "oe");
            conversionTable.Add('ᴕ', "ou");
            conversionTable.Add('ᴖ', "o");
            conversionTable.Add('ᴗ', "o");
            conversionTable.Add('ᴘ', "P");
            conversionTable.Add('ᴙ', "R");
            conversionTable.Add('ᴚ', "R");
            conversionTable.Add('ᴛ', "T");
            conversionTable.Add('ᴜ', "U");
            conversionTable.Add('ᴝ', "u");
            conversionTable.Add('ᴞ', "u");
            conversionTable.Add('ᴟ', "m");
            conversionTable.Add('ᴠ', "V");
            conversionTable.Add('ᴡ', "W");
            conversionTable.Add('ᴢ', "Z");
            // This single key expands to three capital letters, "EZH". It is the longest value in
            // this part of the table.
            conversionTable.Add('ᴣ', "EZH");
            conversionTable.Add('ᴤ', "'");
            conversionTable.Add('ᴥ', "L");
            // From here to 'ᵂ', superscript capital letters map to plain capitals. The superscript
            // small letters that follow map to plain small letters, so superscripts lose their
            // raised position in the output.
            conversionTable.Add('ᴬ', "A");
            conversionTable.Add('ᴭ', "AE");
            conversionTable.Add('ᴮ', "B");
            conversionTable.Add('ᴯ', "B");
            conversionTable.Add('ᴰ', "D");
            conversionTable.Add('ᴱ', "E");
            conversionTable.Add('ᴲ', "E");
            conversionTable.Add('ᴳ', "G");
            conversionTable.Add('ᴴ', "H");
            conversionTable.Add('ᴵ', "I");
            conversionTable.Add('ᴶ', "J");
            conversionTable.Add('ᴷ', "K");
            conversionTable.Add('ᴸ', "L");
            conversionTable.Add('ᴹ', "M");
            conversionTable.Add('ᴺ', "N");
            conversionTable.Add('ᴻ', "N");
            conversionTable.Add('ᴼ', "O");
            conversionTable.Add('ᴽ', "OU");
            conversionTable.Add('ᴾ', "P");
            conversionTable.Add('ᴿ', "R");
            conversionTable.Add('ᵀ', "T");
            conversionTable.Add('ᵁ', "U");
            conversionTable.Add('ᵂ', "W");
            // Superscript small letters start here. Several different keys map to the same letter,
            // such as four of them to "e" and four to "o", so different inputs can give identical
            // output.
            conversionTable.Add('ᵃ', "a");
            conversionTable.Add('ᵄ', "a");
            conversionTable.Add('ᵆ', "ae");
            conversionTable.Add('ᵇ', "b");
            conversionTable.Add('ᵈ', "d");
            conversionTable.Add('ᵉ', "e");
            conversionTable.Add('ᵊ', "e");
            conversionTable.Add('ᵋ', "e");
            conversionTable.Add('ᵌ', "e");
            conversionTable.Add('ᵍ', "g");
            conversionTable.Add('ᵎ', "i");
            conversionTable.Add('ᵏ', "k");
            conversionTable.Add('ᵐ', "m");
            conversionTable.Add('ᵑ', "g");
            conversionTable.Add('ᵒ', "o");
            conversionTable.Add('ᵓ', "o");
            conversionTable.Add('ᵔ', "o");
            conversionTable.Add('ᵕ', "o");
            conversionTable.Add('ᵖ', "p");
            conversionTable.Add('ᵗ', "t");
            conversionTable.Add('ᵘ', "u");
            conversionTable.Add('ᵙ', "u");
            conversionTable.Add('ᵚ', "m");
            conversionTable.Add('ᵛ', "v");
            // Subscript letters also become ordinary letters. For example, "xᵢ" becomes "xi",
            // which is the same as an unsubscripted "xi".
            conversionTable.Add('ᵢ', "i");
            conversionTable.Add('ᵣ', "r");
            conversionTable.Add('ᵤ', "u");
            conversionTable.Add('ᵥ', "v");
            // This single key expands to the two letters "ue".
            conversionTable.Add('ᵫ', "ue");
            // From here to 'ẛ', each key is a base letter with a dot, line, circle or other mark
            // above or below. Each pair reduces to the bare capital or small letter, so "Ḍḥ"
            // becomes "Dh".
            conversionTable.Add('Ḁ', "A");
            conversionTable.Add('ḁ', "a");
            conversionTable.Add('Ḃ', "B");
            conversionTable.Add('ḃ', "b");
            conversionTable.Add('Ḅ', "B");
            conversionTable.Add('ḅ', "b");
            conversionTable.Add('Ḇ', "B");
            conversionTable.Add('ḇ', "b");
            conversionTable.Add('Ḉ', "C");
            conversionTable.Add('ḉ', "c");
            conversionTable.Add('Ḋ', "D");
            conversionTable.Add('ḋ', "d");
            conversionTable.Add('Ḍ', "D");
            conversionTable.Add('ḍ', "d");
            conversionTable.Add('Ḏ', "D");
            conversionTable.Add('ḏ', "d");
            conversionTable.Add('Ḑ', "D");
            conversionTable.Add('ḑ', "d");
            conversionTable.Add('Ḓ', "D");
            conversionTable.Add('ḓ', "d");
            conversionTable.Add('Ḕ', "E");
            conversionTable.Add('ḕ', "e");
            conversionTable.Add('Ḗ', "E");
            conversionTable.Add('ḗ', "e");
            conversionTable.Add('Ḙ', "E");
            conversionTable.Add('ḙ', "e");
            conversionTable.Add('Ḛ', "E");
            conversionTable.Add('ḛ', "e");
            conversionTable.Add('Ḝ', "E");
            conversionTable.Add('ḝ', "e");
            conversionTable.Add('Ḟ', "F");
            conversionTable.Add('ḟ', "f");
            conversionTable.Add('Ḡ', "G");
            conversionTable.Add('ḡ', "g");
            conversionTable.Add('Ḣ', "H");
            conversionTable.Add('ḣ', "h");
            conversionTable.Add('Ḥ', "H");
            conversionTable.Add('ḥ', "h");
            conversionTable.Add('Ḧ', "H");
            conversionTable.Add('ḧ', "h");
            conversionTable.Add('Ḩ', "H");
            conversionTable.Add('ḩ', "h");
            conversionTable.Add('Ḫ', "H");
            conversionTable.Add('ḫ', "h");
            conversionTable.Add('Ḭ', "I");
            conversionTable.Add('ḭ', "i");
            conversionTable.Add('Ḯ', "I");
            conversionTable.Add('ḯ', "i");
            conversionTable.Add('Ḱ', "K");
            conversionTable.Add('ḱ', "k");
            conversionTable.Add('Ḳ', "K");
            conversionTable.Add('ḳ', "k");
            conversionTable.Add('Ḵ', "K");
            conversionTable.Add('ḵ', "k");
            conversionTable.Add('Ḷ', "L");
            conversionTable.Add('ḷ', "l");
            conversionTable.Add('Ḹ', "L");
            conversionTable.Add('ḹ', "l");
            conversionTable.Add('Ḻ', "L");
            conversionTable.Add('ḻ', "l");
            conversionTable.Add('Ḽ', "L");
            conversionTable.Add('ḽ', "l");
            conversionTable.Add('Ḿ', "M");
            conversionTable.Add('ḿ', "m");
            conversionTable.Add('Ṁ', "M");
            conversionTable.Add('ṁ', "m");
            conversionTable.Add('Ṃ', "M");
            conversionTable.Add('ṃ', "m");
            conversionTable.Add('Ṅ', "N");
            conversionTable.Add('ṅ', "n");
            conversionTable.Add('Ṇ', "N");
            conversionTable.Add('ṇ', "n");
            conversionTable.Add('Ṉ', "N");
            conversionTable.Add('ṉ', "n");
            conversionTable.Add('Ṋ', "N");
            conversionTable.Add('ṋ', "n");
            conversionTable.Add('Ṍ', "O");
            conversionTable.Add('ṍ', "o");
            conversionTable.Add('Ṏ', "O");
            conversionTable.Add('ṏ', "o");
            conversionTable.Add('Ṑ', "O");
            conversionTable.Add('ṑ', "o");
            conversionTable.Add('Ṓ', "O");
            conversionTable.Add('ṓ', "o");
            conversionTable.Add('Ṕ', "P");
            conversionTable.Add('ṕ', "p");
            conversionTable.Add('Ṗ', "P");
            conversionTable.Add('ṗ', "p");
            conversionTable.Add('Ṙ', "R");
            conversionTable.Add('ṙ', "r");
            conversionTable.Add('Ṛ', "R");
            conversionTable.Add('ṛ', "r");
            conversionTable.Add('Ṝ', "R");
            conversionTable.Add('ṝ', "r");
            conversionTable.Add('Ṟ', "R");
            conversionTable.Add('ṟ', "r");
            conversionTable.Add('Ṡ', "S");
            conversionTable.Add('ṡ', "s");
            conversionTable.Add('Ṣ', "S");
            conversionTable.Add('ṣ', "s");
            conversionTable.Add('Ṥ', "S");
            conversionTable.Add('ṥ', "s");
            conversionTable.Add('Ṧ', "S");
            conversionTable.Add('ṧ', "s");
            conversionTable.Add('Ṩ', "S");
            conversionTable.Add('ṩ', "s");
            conversionTable.Add('Ṫ', "T");
            conversionTable.Add('ṫ', "t");
            conversionTable.Add('Ṭ', "T");
            conversionTable.Add('ṭ', "t");
            conversionTable.Add('Ṯ', "T");
            conversionTable.Add('ṯ', "t");
            conversionTable.Add('Ṱ', "T");
            conversionTable.Add('ṱ', "t");
            conversionTable.Add('Ṳ', "U");
            conversionTable.Add('ṳ', "u");
            conversionTable.Add('Ṵ', "U");
            conversionTable.Add('ṵ', "u");
            conversionTable.Add('Ṷ', "U");
            conversionTable.Add('ṷ', "u");
            conversionTable.Add('Ṹ', "U");
            conversionTable.Add('ṹ', "u");
            conversionTable.Add('Ṻ', "U");
            conversionTable.Add('ṻ', "u");
            conversionTable.Add('Ṽ', "V");
            conversionTable.Add('ṽ', "v");
            conversionTable.Add('Ṿ', "V");
            conversionTable.Add('ṿ', "v");
            conversionTable.Add('Ẁ', "W");
            conversionTable.Add('ẁ', "w");
            conversionTable.Add('Ẃ', "W");
            conversionTable.Add('ẃ', "w");
            conversionTable.Add('Ẅ', "W");
            conversionTable.Add('ẅ', "w");
            conversionTable.Add('Ẇ', "W");
            conversionTable.Add('ẇ', "w");
            conversionTable.Add('Ẉ', "W");
            conversionTable.Add('ẉ', "w");
            conversionTable.Add('Ẋ', "X");
            conversionTable.Add('ẋ', "x");
            conversionTable.Add('Ẍ', "X");
            conversionTable.Add('ẍ', "x");
            conversionTable.Add('Ẏ', "Y");
            conversionTable.Add('ẏ', "y");
            conversionTable.Add('Ẑ', "Z");
            conversionTable.Add('ẑ', "z");
            conversionTable.Add('Ẓ', "Z");
            conversionTable.Add('ẓ', "z");
            conversionTable.Add('Ẕ', "Z");
            conversionTable.Add('ẕ', "z");
            // These small letters have no capital entry beside them. Each still maps to one small
            // ASCII letter, so the output keeps the input's lower case.
            conversionTable.Add('ẖ', "h");
            conversionTable.Add('ẗ', "t");
            conversionTable.Add('ẘ', "w");
            conversionTable.Add('ẙ', "y");
            conversionTable.Add('ẚ', "a");
            conversionTable.Add('ẛ', "s");
            // From here to 'ỹ', the letters often carry two marks, a vowel mark and a tone mark,
            // and both are removed together. For example, "Việt" becomes "Viet", because 'ệ' maps
            // to "e".
            conversionTable.Add('Ạ', "A");
            conversionTable.Add('ạ', "a");
            conversionTable.Add('Ả', "A");
            conversionTable.Add('ả', "a");
            // The capitals with circumflex plus a tone mark all map to "A" and their small forms
            // to "a". Every one of the five tone variants gives the same output.
            conversionTable.Add('Ấ', "A");
            conversionTable.Add('ấ', "a");
            conversionTable.Add('Ầ', "A");
            conversionTable.Add('ầ', "a");
            conversionTable.Add('Ẩ', "A");
            conversionTable.Add('ẩ', "a");
            conversionTable.Add('Ẫ', "A");
            conversionTable.Add('ẫ', "a");
            conversionTable.Add('Ậ', "A");
            conversionTable.Add('ậ', "a");
            conversionTable.Add('Ắ', "A");
            conversionTable.Add('ắ', "a");
            conversionTable.Add('Ằ', "A");
            conversionTable.Add('ằ', "a");
            conversionTable.Add('Ẳ', "A");
            conversionTable.Add('ẳ', "a");
            conversionTable.Add('Ẵ', "A");
            conversionTable.Add('ẵ', "a");
            conversionTable.Add('Ặ', "A");
            conversionTable.Add('ặ', "a");
            conversionTable.Add('Ẹ', "E");
            conversionTable.Add('ẹ', "e");
            conversionTable.Add('Ẻ', "E");
            conversionTable.Add('ẻ', "e");
            conversionTable.Add('Ẽ', "E");
            conversionTable.Add('ẽ', "e");
            conversionTable.Add('Ế', "E");
            conversionTable.Add('ế', "e");
            conversionTable.Add('Ề', "E");
            conversionTable.Add('ề', "e");
            conversionTable.Add('Ể', "E");
            conversionTable.Add('ể', "e");
            conversionTable.Add('Ễ', "E");
            conversionTable.Add('ễ', "e");
            conversionTable.Add('Ệ', "E");
            conversionTable.Add('ệ', "e");
            conversionTable.Add('Ỉ', "I");
            conversionTable.Add('ỉ', "i");
            conversionTable.Add('Ị', "I");
            conversionTable.Add('ị', "i");
            conversionTable.Add('Ọ', "O");
            conversionTable.Add('ọ', "o");
            conversionTable.Add('Ỏ', "O");
            conversionTable.Add('ỏ', "o");
            conversionTable.Add('Ố', "O");
            conversionTable.Add('ố', "o");
            conversionTable.Add('Ồ', "O");
            conversionTable.Add('ồ', "o");
            conversionTable.Add('Ổ', "O");
            conversionTable.Add('ổ', "o");
            conversionTable.Add('Ỗ', "O");
            conversionTable.Add('ỗ', "o");
            conversionTable.Add('Ộ', "O");
            conversionTable.Add('ộ', "o");
            conversionTable.Add('Ớ', "O");
            conversionTable.Add('ớ', "o");
            conversionTable.Add('Ờ', "O");
            conversionTable.Add('ờ', "o");
            conversionTable.Add('Ở', "O");
            conversionTable.Add('ở', "o");
            conversionTable.Add('Ỡ', "O");
            conversionTable.Add('ỡ', "o");
            conversionTable.Add('Ợ', "O");
            conversionTable.Add('ợ', "o");
            conversionTable.Add('Ụ', "U");
            conversionTable.Add('ụ', "u");
            conversionTable.Add('Ủ', "U");
            conversionTable.Add('ủ', "u");
            conversionTable.Add('Ứ', "U");
            conversionTable.Add('ứ', "u");
            conversionTable.Add('Ừ', "U");
            conversionTable.Add('ừ', "u");
            conversionTable.Add('Ử', "U");
            conversionTable.Add('ử', "u");
            conversionTable.Add('Ữ', "U");
            conversionTable.Add('ữ', "u");
            conversionTable.Add('Ự', "U");
            conversionTable.Add('ự', "u");
            conversionTable.Add('Ỳ', "Y");
            conversionTable.Add('ỳ', "y");
            conversionTable.Add('Ỵ', "Y");
            conversionTable.Add('ỵ', "y");
            conversionTable.Add('Ỷ', "Y");
            conversionTable.Add('ỷ', "y");
            conversionTable.Add('Ỹ', "Y");
            conversionTable.Add('ỹ', "y");
            // These two superscript letters become ordinary letters. For example, "xⁿ" becomes
            // "xn".
            conversionTable.Add('ⁱ', "i");
            conversionTable.Add('ⁿ', "n");
            // The keys from this line down are look-alike symbols, fullwidth letters and
            // ligatures. They are distinct code points from the plain ASCII letters, which is why
            // they can share values with earlier entries without a duplicate-key error.
            conversionTable.Add('\u212A', "K"); // Kelvin sign
            conversionTable.Add('\u212B', "A"); // Ångström sign
            conversionTable.Add('ℬ', "B"); // Script capital B
            conversionTable.Add('ℭ', "C"); // Black-letter capital C
            // The script small e maps to plain "e", the same value as the double-struck italic
            // small e a few lines below.
            conversionTable.Add('ℯ', "e");
            conversionTable.Add('ℰ', "E"); // Script capital E
            conversionTable.Add('ℱ', "F"); // Script capital F
            conversionTable.Add('Ⅎ', "F"); // Turned capital F
            conversionTable.Add('ℳ', "M"); // Script capital M
            conversionTable.Add('ℴ', "o"); // Script small o
            conversionTable.Add('℺', "Q"); // Rotated capital Q
            conversionTable.Add('⅁', "G"); // Turned sans-serif capital G
            conversionTable.Add('⅂', "L"); // Turned sans-serif capital L
            conversionTable.Add('⅃', "L"); // Reversed sans-serif capital L
            conversionTable.Add('⅄', "Y"); // Turned sans-serif capital Y
            conversionTable.Add('ⅅ', "D"); // Double-struck italic capital D
            conversionTable.Add('ⅆ', "d"); // Double-struck italic small d
            conversionTable.Add('ⅇ', "e"); // Double-struck italic small e
            conversionTable.Add('ⅈ', "i"); // Double-struck italic small i
            conversionTable.Add('ⅉ', "j"); // Double-struck italic small j
            // Ligatures expand to two or three letters, so "ﬁle" (3 chars) becomes "file" (4
            // chars).
            conversionTable.Add('ﬀ', "ff"); // ff
            conversionTable.Add('ﬁ', "fi"); // fi
            conversionTable.Add('ﬂ', "fl"); // fl
            conversionTable.Add('ﬃ', "ffi"); // ffi
            conversionTable.Add('ﬄ', "ffl"); // ffl
            conversionTable.Add('ﬅ', "st"); // long s t
            conversionTable.Add('ﬆ', "st"); // st
            // The fullwidth letters map one-to-one onto ASCII letters of the same case, so "ＡＢＣ"
            // becomes "ABC". Fullwidth digits and punctuation have no entries and pass through
            // unchanged.
            conversionTable.Add('Ａ', "A"); // Fullwidth Latin Capital letter A
            conversionTable.Add('Ｂ', "B"); // Fullwidth Latin Capital letter B
            conversionTable.Add('Ｃ', "C"); // Fullwidth Latin Capital letter C
            conversionTable.Add('Ｄ', "D"); // Fullwidth Latin Capital letter D
            conversionTable.Add('Ｅ', "E"); // Fullwidth Latin Capital letter E
            conversionTable.Add('Ｆ', "F"); // Fullwidth Latin Capital letter F
            conversionTable.Add('Ｇ', "G"); // Fullwidth Latin Capital letter G
            conversionTable.Add('Ｈ', "H"); // Fullwidth Latin Capital letter H
            conversionTable.Add('Ｉ', "I"); // Fullwidth Latin Capital letter I
            conversionTable.Add('Ｊ', "J"); // Fullwidth Latin Capital letter J
            conversionTable.Add('Ｋ', "K"); // Fullwidth Latin Capital letter K
            conversionTable.Add('Ｌ', "L"); // Fullwidth Latin Capital letter L
            conversionTable.Add('Ｍ', "M"); // Fullwidth Latin Capital letter M
            conversionTable.Add('Ｎ', "N"); // Fullwidth Latin Capital letter N
            conversionTable.Add('Ｏ', "O"); // Fullwidth Latin Capital letter O
            conversionTable.Add('Ｐ', "P"); // Fullwidth Latin Capital letter P
            conversionTable.Add('Ｑ', "Q"); // Fullwidth Latin Capital letter Q
            conversionTable.Add('Ｒ', "R"); // Fullwidth Latin Capital letter R
            conversionTable.Add('Ｓ', "S"); // Fullwidth Latin Capital letter S
            conversionTable.Add('Ｔ', "T"); // Fullwidth Latin Capital letter T
            conversionTable.Add('Ｕ', "U"); // Fullwidth Latin Capital letter U
            conversionTable.Add('Ｖ', "V"); // Fullwidth Latin Capital letter V
            conversionTable.Add('Ｗ', "W"); // Fullwidth Latin Capital letter W
            conversionTable.Add('Ｘ', "X"); // Fullwidth Latin Capital letter X
            conversionTable.Add('Ｙ', "Y"); // Fullwidth Latin Capital letter Y
            conversionTable.Add('Ｚ', "Z"); // Fullwidth Latin Capital letter Z
            // The fullwidth small letters mirror the fullwidth capitals above them, each mapping
            // to the ASCII small letter of the same name. For example, "ａｂｃ" becomes "abc".
            conversionTable.Add('ａ', "a"); // Fullwidth Latin Small letter a
            conversionTable.Add('ｂ', "b"); // Fullwidth Latin Small letter b
            conversionTable.Add('ｃ', "c"); // Fullwidth Latin Small letter c
            conversionTable.Add('ｄ', "d"); // Fullwidth Latin Small letter d
            conversionTable.Add('ｅ', "e"); // Fullwidth Latin Small letter e
            conversionTable.Add('ｆ', "f"); // Fullwidth Latin Small letter f
            conversionTable.Add('ｇ', "g"); // Fullwidth Latin Small letter g
            conversionTable.Add('ｈ', "h"); // Fullwidth Latin Small letter h
            conversionTable.Add('ｉ', "i"); // Fullwidth Latin Small letter i
            conversionTable.Add('ｊ', "j"); // Fullwidth Latin Small letter j
            conversionTable.Add('ｋ', "k"); // Fullwidth Latin Small letter k
            conversionTable.Add('ｌ', "l"); // Fullwidth Latin Small letter l
            conversionTable.Add('ｍ', "m"); // Fullwidth Latin Small letter m
            conversionTable.Add('ｎ', "n"); // Fullwidth Latin Small letter n
            conversionTable.Add('ｏ', "o"); // Fullwidth Latin Small letter o
            conversionTable.Add('ｐ', "p"); // Fullwidth Latin Small letter p
            conversionTable.Add('ｑ', "q"); // Fullwidth Latin Small letter q
            conversionTable.Add('ｒ', "r"); // Fullwidth Latin Small letter r
            conversionTable.Add('ｓ', "s"); // Fullwidth Latin Small letter s
            conversionTable.Add('ｔ', "t"); // Fullwidth Latin Small letter t
            conversionTable.Add('ｕ', "u"); // Fullwidth Latin Small letter u
            conversionTable.Add('ｖ', "v"); // Fullwidth Latin Small letter v
            conversionTable.Add('ｗ', "w"); // Fullwidth Latin Small letter w
            conversionTable.Add('ｘ', "x"); // Fullwidth Latin Small letter x
            conversionTable.Add('ｙ', "y"); // Fullwidth Latin Small letter y
            // This is the last entry. The field was assigned before any Add ran, so it is already
            // non-null while the table is being filled. If an Add throws partway, later
            // NormalizeLatin calls see a non-null field, skip the rebuild and use the partly
            // filled table as it is.
            conversionTable.Add('ｚ', "z"); 


        }

        #endregion // Funzioni
    }
}
