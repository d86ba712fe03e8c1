using System;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The programs' texts are hidden and not part of the project. Tests begin behind them: each table's
    /// CachedStrings is set to placeholders, slot i holding "t" + i.
    /// </summary>
    public static class Texts
    {
        public static readonly Type Net2Base = typeof(Localization.TextKeyResolver).Assembly.GetType("App.Resources.StringTable");

        public static void Fill(Type table, int slots = 700)
        {
            var texts = new string[slots];
            for (int i = 0; i < slots; i++)
            {
                texts[i] = "t" + i;
            }
            table.GetField("CachedStrings", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, texts);
        }

        public static void Set(Type table, int slot, string text)
        {
            ((string[])table.GetField("CachedStrings", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null))[slot] = text;
        }

        /// <summary>The text an accessor of the table gives now.</summary>
        public static string Of(Type table, string accessor)
        {
            return (string)table.GetMethod(accessor, BindingFlags.Static | BindingFlags.Public).Invoke(null, null);
        }
    }
}
