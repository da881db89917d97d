using System.Drawing;
using System.IO;
using VelsavikToolboxOnline;
using Xunit;

namespace VelsavikTests
{
    public class LanguageAndConfigTests
    {
        private static readonly string sFile = Path.Combine(Path.GetTempPath(), "velsavik-test.txt");

        [Fact]
        public void LanguageFileNeedsANamedLanguageWithAFlag()
        {
            clsLanguageMaster tmpLM = new clsLanguageMaster();
            Assert.False(tmpLM.LoadLanguageFile(sFile + ".missing"));
            File.WriteAllText(sFile, "G;K;English;Deutsch\n;;;\n0;Key;a;b\n");
            Assert.False(tmpLM.LoadLanguageFile(sFile));
            Assert.Equal(-1, tmpLM.CurrentLanguage);
        }

        [Fact]
        public void LanguageFileTextsAreFoundByGroupAndKey()
        {
            File.WriteAllText(sFile, "G;K;English;Deutsch\n;;en.png;de.png\n# a comment;x;y;z\nx;Skipped;a;b\n5;Key;\"Hello\";Hallo\n");
            clsLanguageMaster tmpLM = new clsLanguageMaster();
            Assert.True(tmpLM.LoadLanguageFile(sFile));
            int nChanged = 0;
            tmpLM.LanguageChanged += () => nChanged++;
            tmpLM.CurrentLanguage = 7;
            Assert.Equal(0, tmpLM.CurrentLanguage);
            Assert.Equal("Hello", tmpLM.GetText(5, "KEY"));
            Assert.Equal("Hallo", tmpLM.GetText(1, 5, "Key"));
            Assert.Equal("<5.Skipped>", tmpLM.GetText(5, "Skipped"));
            Assert.Equal("<6.Key>", tmpLM.GetText(6, "Key"));
            Assert.Equal("Deutsch", tmpLM.GetLanguageName(1));
            Assert.Equal(1, nChanged);
        }

        [Fact]
        public void ConfigKeepsItsColoursAndRejectsABrokenFile()
        {
            clsConfigData tmpConfig = new clsConfigData();
            tmpConfig.clForeColorL1 = Color.Blue;
            tmpConfig.DoseL2 = 33.5;
            Assert.True(tmpConfig.SaveDataFile(sFile));
            clsConfigData tmpLoaded = clsConfigData.LoadDataFile(sFile);
            Assert.Equal(Color.Blue.ToArgb(), tmpLoaded.clForeColorL1.ToArgb());
            Assert.Equal(33.5, tmpLoaded.DoseL2);
            File.WriteAllText(sFile, File.ReadAllText(sFile).Replace(">Blue<", ">no colour<").Replace("<BackColorL1>Transparent</BackColorL1>", ""));
            tmpLoaded = clsConfigData.LoadDataFile(sFile);
            Assert.Equal(Color.Pink, tmpLoaded.clForeColorL1);
            Assert.Equal(Color.White, tmpLoaded.clBackColorL1);
            File.WriteAllText(sFile, "<clsConfigData>");
            Assert.Null(clsConfigData.LoadDataFile(sFile));
            // The main window then writes the defaults over it.
            Assert.True(new clsConfigData().SaveDataFile(sFile));
        }
    }
}
