using System;
using System.Collections.Generic;
using System.IO;
using BravoNor.Utilities;
using Xunit;

namespace BravoNor.Tests.OutsideLibraries
{
    public class LocalizedStringsCsvTests
    {
        static string WriteStrings(string csv)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, csv);
            return path;
        }

        [Fact]
        public void ReadsKeysAndValuesFromTheStringsCsv()
        {
            string path = WriteStrings("MENU_PLAY,Play\r\nMENU_QUIT,\"Quit, now\"\r\n\r\n"
                + "INTRO,\"Welcome!\r\nSay \"\"hi\"\".\",extra column\r\nMENU_PLAY,Play!\r\nEMPTY,");

            Dictionary<string, string> strings = FileSystemLocalizedStringReader.GetInstance().ReadStrings(path);

            Assert.Equal(4, strings.Count);
            Assert.Equal("Play!", strings["MENU_PLAY"]);
            Assert.Equal("Quit, now", strings["MENU_QUIT"]);
            Assert.Equal("Welcome!\nSay \"hi\".", strings["INTRO"]);
            Assert.Equal("", strings["EMPTY"]);
            File.Delete(path);
        }

        [Fact]
        public void MissingFileOrRowWithoutValueFailsTheRead()
        {
            FileSystemLocalizedStringReader reader = FileSystemLocalizedStringReader.GetInstance();
            string path = WriteStrings("MENU_PLAY,Play\nBROKEN\n");

            Assert.ThrowsAny<Exception>(() => reader.ReadStrings(path));
            Assert.Throws<ArgumentException>(() => reader.ReadStrings(path + ".missing"));
            File.Delete(path);
        }
    }
}
