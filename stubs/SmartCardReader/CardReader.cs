// Stands for the smart-card reader and the cards in it: each file of a folder is the image of an inserted card.
using System;
using System.Collections.Generic;
using System.IO;

namespace SmartCardReader
{
    public static class CardReader
    {
        /// <summary>The folder standing for the reader (OFV_SMARTCARD_READER, else SmartCardReader in the temp folder).</summary>
        public static string Folder = Environment.GetEnvironmentVariable("OFV_SMARTCARD_READER")
                                      ?? Path.Combine(Path.GetTempPath(), "SmartCardReader");

        /// <summary>Reads every inserted card into a file of the target folder; returns the files written (none: no card).</summary>
        public static IList<string> ReadCards(string targetFolder)
        {
            var read = new List<string>();
            if (!Directory.Exists(Folder))
            {
                return read;
            }
            Directory.CreateDirectory(targetFolder);
            foreach (var card in Directory.GetFiles(Folder))
            {
                var file = Path.Combine(targetFolder, Path.GetFileName(card));
                File.Copy(card, file, true);
                read.Add(file);
            }
            return read;
        }
    }
}
