/*
 * Checks Normalize.NormalizeLatin on sample strings: accented, ligature, fullwidth and digraph
 * letters become ASCII, an entry with an empty value deletes its character, and anything outside
 * the table passes through.
 */
using Garrirel.Tustena.Core;
using Xunit;

namespace GarrirelTustena.Tests
{
    public class NormalizeTests
    {
        [Fact]
        public void NormalizeLatinTurnsAccentedAndLookAlikeLettersIntoAscii()
        {
            Assert.Equal("Ace Ecole ffi ABC IJssel", Normalize.NormalizeLatin("Àçé École ﬃ ＡＢＣ Ĳssel"));
        }

        [Fact]
        public void LigaturesAndDigraphsExpandToSeveralLetters()
        {
            Assert.Equal("AEfiLjdz", Normalize.NormalizeLatin("Æﬁǈǆ"));
        }

        [Fact]
        public void EntryWithEmptyValueRemovesItsCharacter()
        {
            Assert.Equal("ab", Normalize.NormalizeLatin("a\u01BEb"));
        }

        [Fact]
        public void CharactersOutsideTheTablePassThroughUnchanged()
        {
            Assert.Equal("x1 €ж", Normalize.NormalizeLatin("x1 €ж"));
        }

        [Fact]
        public void KelvinAndAngstromSignsAreKeysOfTheirOwn()
        {
            // U+212A and U+212B map to K and A, just as the ordinary K and Å do.
            Assert.Equal("KAKA", Normalize.NormalizeLatin("\u212A\u212BKÅ"));
        }
    }
}
