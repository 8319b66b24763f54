/*
 * Copies the built net48 LunchAsUser.exe into a fresh temporary directory next to a stale en-US
 * file, runs it under mono and requires exit code 0. It then reads the eight data entries of
 * Resources.resx and expects 33 lang.*.xml files, each a XAML ResourceDictionary of String
 * elements whose x:Key and text match those entries in order.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace LicenseAgreement.Util.Tests
{
    public class LocalizationFileConverterTests
    {
        [Fact]
        public void StartWritesOneLanguageFilePerLcidWithTheResourceStrings()
        {
            string baseDir = AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
            // The parent of the output folder names the build configuration, so a base directory
            // ending bin/Release/tfm yields Release.
            string configuration = Path.GetFileName(Path.GetDirectoryName(baseDir))!;
            // Four levels up from the test output directory is the folder that holds src.
            string src = Path.GetFullPath(Path.Combine(baseDir, "..", "..", "..", "..", "src"));
            string dir = Directory.CreateTempSubdirectory().FullName;
            File.Copy(Path.Combine(src, "bin", configuration, "net48", "LunchAsUser.exe"),
                      Path.Combine(dir, "LunchAsUser.exe"));
            // This seeded junk must be replaced, because every output file must later parse as
            // XML.
            File.WriteAllText(Path.Combine(dir, "lang.en-US.xml"), "stale");

            using (Process mono = Process.Start("mono", Path.Combine(dir, "LunchAsUser.exe")))
            {
                mono.WaitForExit();
                Assert.Equal(0, mono.ExitCode);
            }

            var resources = XDocument.Load(Path.Combine(src, "Properties", "Resources.resx"))
                .Root!.Elements("data")
                .Select(d => ((string)d.Attribute("name")!, (string)d.Element("value")!))
                .ToList();
            Assert.Equal(8, resources.Count);

            string[] files = Directory.GetFiles(dir, "lang.*.xml");
            Assert.Equal(33, files.Length);
            Assert.Contains(Path.Combine(dir, "lang.es-ES.xml"), files);
            Assert.Contains(Path.Combine(dir, "lang.zh-TW.xml"), files);

            XNamespace presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
            XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
            XNamespace v = "clr-namespace:System;assembly=mscorlib";
            foreach (string file in files)
            {
                // The first byte must be '<', so no byte-order mark may come before the markup.
                Assert.Equal((byte)'<', File.ReadAllBytes(file)[0]);
                XElement root = XDocument.Load(file).Root!;
                Assert.Equal(presentation + "ResourceDictionary", root.Name);
                Assert.All(root.Elements(), e => Assert.Equal(v + "String", e.Name));
                // Sequence equality compares in order, so entries must follow the resx order.
                Assert.Equal(resources,
                             root.Elements().Select(e => ((string)e.Attribute(x + "Key")!, e.Value)));
            }
            // This runs only when every assertion passed, so a failure leaves the directory
            // behind.
            Directory.Delete(dir, true);
        }
    }
}
