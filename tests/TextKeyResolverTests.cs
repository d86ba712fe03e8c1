/*
 * Checks TextKeyResolver.Resolve against the Net2Base table, which the constructor refills with
 * placeholders before each test. Keys and expected texts are both read through T, so the tests
 * compare slots rather than fixed strings.
 */
using Localization;
using Xunit;

namespace Tests
{
    public class TextKeyResolverTests
    {
        public TextKeyResolverTests()
        {
            Texts.Fill(Texts.Net2Base);
        }

        private static string T(string accessor) => Texts.Of(Texts.Net2Base, accessor);

        [Fact]
        public void KeyGivesItsText()
        {
            Assert.Equal(T("Ei"), TextKeyResolver.Resolve(T("DU")));
            Assert.Equal(T("ep"), TextKeyResolver.Resolve(T("EI")));
        }

        [Fact]
        public void KeysThatShareATextGiveTheSameText()
        {
            Assert.Equal(T("Ej"), TextKeyResolver.Resolve(T("Dv")));
            Assert.Equal(T("Ej"), TextKeyResolver.Resolve(T("DW")));
            Assert.Equal(T("CZ"), TextKeyResolver.Resolve(T("de")));
        }

        [Fact]
        public void UnknownKeyGivesTheFallback()
        {
            // A result text that is not itself a key resolves to the fallback T("eQ").
            Assert.Equal(T("eQ"), TextKeyResolver.Resolve(T("Ei")));
        }

        [Fact]
        public void MarkerPrefixIsDropped()
        {
            // The marker is cut as one character, so its slot gets a one-character value of this test's own.
            Texts.Set(Texts.Net2Base, 0, "#");
            Assert.Equal(T("Ex"), TextKeyResolver.Resolve("#" + T("do")));
            // Only one marker character is cut, so with a doubled marker the rest is no key and
            // gives the fallback.
            Assert.Equal(T("eQ"), TextKeyResolver.Resolve("##" + T("do")));
        }
    }
}
