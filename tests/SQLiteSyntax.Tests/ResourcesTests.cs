using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace SQLiteSyntax.Tests
{
    public class ResourcesTests
    {
        /// <summary>
        /// 組み立てたウィンドウと、ウィンドウが名指す /Resources/ の画像が SQLiteSyntax.g.resources にあること
        /// </summary>
        [Fact]
        public void WindowsAndTheirImagesAreBuiltIn()
        {
            var exe = typeof(ResourcesTests).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().Single(a => a.Key == "SQLiteSyntaxExe").Value;
            var resources = Assembly.LoadFrom(exe).GetManifestResourceStream("SQLiteSyntax.g.resources");
            Assert.NotNull(resources);

            var entries = new ResourceReader(resources).Cast<DictionaryEntry>().ToDictionary(e => (string)e.Key, e => e.Value);
            foreach (var window in new[] { "about.baml", "customize.baml", "mainwindow.baml" })
            {
                Assert.Contains(window, entries.Keys);
            }

            var paths = entries.Where(e => e.Key.EndsWith(".baml"))
                .SelectMany(e => Regex.Matches(ReadText(e.Value), "/Resources/[A-Za-z0-9_.-]+").Select(m => m.Value))
                .Distinct().ToList();
            Assert.Contains("/Resources/edit32.ico", paths);
            foreach (var path in paths)
            {
                Assert.Contains(path.TrimStart('/').ToLowerInvariant(), entries.Keys);
            }
        }

        private static string ReadText(object stream)
        {
            var buffer = new MemoryStream();
            ((Stream)stream).CopyTo(buffer);
            return Encoding.UTF8.GetString(buffer.ToArray());
        }
    }
}
