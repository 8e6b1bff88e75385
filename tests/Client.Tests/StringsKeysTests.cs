using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using SybeVan.ImageManager.Client.Properties;
using SybeVan.ImageManager.Interface;
using Xunit;

namespace Client.Tests
{
    /// <summary>Every Strings key the client's code reads exists: the named ones, the ones handed to the
    /// Localizer, the designer texts that are looked up as keys, and the names built from enum values.</summary>
    public class StringsKeysTests
    {
        static string ClientSources()
        {
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "SybeVan.ImageManager.Client")))
                dir = dir.Parent;
            return Path.Combine(dir.FullName, "SybeVan.ImageManager.Client", "src");
        }

        [Fact]
        public void EveryKeyTheCodeReadsHasAText()
        {
            HashSet<string> keys = new HashSet<string>();
            foreach (string file in Directory.GetFiles(ClientSources(), "*.cs", SearchOption.AllDirectories))
            {
                string name = Path.GetFileName(file);
                // Left out of the build (see the project file).
                if (name.StartsWith("Esx") || name == "FolderPieChartSeries.cs")
                    continue;
                string code = File.ReadAllText(file);
                foreach (Match m in Regex.Matches(code, @"\bStrings\.(\w+)"))
                    keys.Add(m.Groups[1].Value);
                foreach (Match m in Regex.Matches(code, @"Localize(?:IgnoreDefault)?\(([^;]*?)\);", RegexOptions.Singleline))
                    foreach (Match literal in Regex.Matches(m.Groups[1].Value, "\"([A-Za-z0-9]+_\\w+)\""))
                        keys.Add(literal.Groups[1].Value);
                foreach (Match m in Regex.Matches(code, "\\.Text\\s*=\\s*\"([A-Z][A-Za-z0-9]*_\\w+)\""))
                    keys.Add(m.Groups[1].Value);
            }
            keys.ExceptWith(new[] { "ResourceManager", "Culture" });
            foreach (LocationType type in Enum.GetValues(typeof(LocationType)))
                keys.Add("LocationSettingsForm_Type_" + type);
            foreach (HeadStartJobType type in Enum.GetValues(typeof(HeadStartJobType)))
                keys.Add("HeadStartJobItem_Type_" + type);
            foreach (CollapseType type in Enum.GetValues(typeof(CollapseType)))
                keys.Add("BackupsPanel_CollapseType_" + type);

            Assert.True(keys.Count > 250, keys.Count.ToString());
            Assert.Empty(keys.Where(key => string.IsNullOrEmpty(Strings.ResourceManager.GetString(key))).OrderBy(key => key));
        }
    }
}
