/*
 * Reads the compiled XAML resources embedded in the library. A raw byte search then checks that
 * each language dictionary and the generic theme mention the expected keys and type names.
 * ReadBaml walks the SolveTra.g.resources entries to find one by its lowercase path, and Contains
 * slides a window over the bytes looking for the UTF-8 form of each name.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using Xunit;

namespace SolveTra.Tests
{
    public class ResourceTests
    {
        /// <summary>
        /// Reads a compiled view from the library's resources as bytes, or null when it is missing.
        /// </summary>
        private static byte[]? ReadBaml(string path)
        {
            using var stream = typeof(UIVm).Assembly.GetManifestResourceStream("SolveTra.g.resources")!;
            using var reader = new ResourceReader(stream);
            foreach (DictionaryEntry entry in reader)
            {
                // Entry keys are lowercase paths, which is why the language test lowercases the
                // culture name before building its path.
                if ((string)entry.Key == path)
                {
                    using var memory = new MemoryStream();
                    ((Stream)entry.Value!).CopyTo(memory);
                    return memory.ToArray();
                }
            }
            return null;
        }

        [Theory]
        [InlineData("en")]
        [InlineData("zh-CN")]
        public void SetUILanguageFindsADictionaryWithTheMessageBoxTitles(string name)
        {
            // SetUILanguage(name) loads "/SolveTra;component/Langs/{name}.xaml", compiled as this.
            var baml = ReadBaml($"langs/{name.ToLowerInvariant()}.baml");

            Assert.NotNull(baml);
            foreach (var key in new[] { "L_CUI_Tip", "L_CUI_Notice", "L_CUI_Warning", "L_CUI_Error" })
            {
                Assert.True(Contains(baml!, Encoding.UTF8.GetBytes(key)), key);
            }
        }

        [Fact]
        public void GenericThemeHoldsTheDefaultStyles()
        {
            // ThemeInfo points WPF at themes/generic.baml for the controls' default styles.
            var baml = ReadBaml("themes/generic.baml");

            Assert.NotNull(baml);
            foreach (var type in new[] { nameof(CPage), nameof(LoadingControl), nameof(RibbonPanel) })
            {
                Assert.True(Contains(baml!, Encoding.UTF8.GetBytes(type)), type);
            }
        }

        private static bool Contains(byte[] data, byte[] part)
        {
            // Tries every start index from 0 through data.Length - part.Length. For example, 10
            // data bytes and a 4-byte part give starts 0 through 6.
            return Enumerable.Range(0, data.Length - part.Length + 1).Any(i => data.AsSpan(i, part.Length).SequenceEqual(part));
        }
    }
}
