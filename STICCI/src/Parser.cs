using System;
using System.Collections.Generic;
using System.IO;

namespace STICCI
{
    /// <summary>
    /// Base of the file parsers: line reading, text writing and the helpers they share.
    /// </summary>
    internal abstract class Parser
    {
        private StreamReader reader;
        private StreamWriter writer;
        private string lastLineRead;
        internal int numLine;

        /// <summary>
        /// Line read last, or null once the end of the file is reached.
        /// </summary>
        internal string LastLineRead
        {
            get
            {
                return lastLineRead;
            }
        }

        /// <summary>
        /// True when nothing is left to read.
        /// </summary>
        internal bool EndOfStream
        {
            get
            {
                return reader == null || reader.EndOfStream;
            }
        }

        public abstract DataCollection ParseFile(string file);

        public abstract void Write(DataCollection dataCollection, string fileOut, bool writeInCSV);

        protected void OpenReadFile(string file)
        {
            reader = new StreamReader(file);
            lastLineRead = null;
            numLine = 0;
        }

        protected void CloseReadFile()
        {
            if (reader != null)
                reader.Close();
            reader = null;
        }

        /// <summary>
        /// Reads the next line into LastLineRead; null at the end of the file.
        /// </summary>
        protected void ReadNextLine()
        {
            lastLineRead = reader == null ? null : reader.ReadLine();
            if (lastLineRead != null)
                numLine++;
        }

        /// <summary>
        /// Reads lines until one that is not blank, or the end of the file.
        /// </summary>
        protected void ReadNextLineNotEmpty()
        {
            do
            {
                ReadNextLine();
            }
            while (lastLineRead != null && lastLineRead.Trim() == "");
        }

        protected void OpenWriteFile(string file)
        {
            writer = new StreamWriter(file);
        }

        protected void CloseWriteFile()
        {
            if (writer != null)
                writer.Close();
            writer = null;
        }

        protected void Write(string text)
        {
            writer.Write(text);
        }

        protected void Write(int number)
        {
            writer.Write(number);
        }

        protected void WriteLine(string text)
        {
            writer.WriteLine(text);
        }

        protected static List<string> SplitAndTrim(string text, char separator)
        {
            return SplitAndTrim(text, separator.ToString());
        }

        /// <summary>
        /// Splits on any of the separator characters and keeps the non-empty trimmed pieces.
        /// </summary>
        protected static List<string> SplitAndTrim(string text, string separators)
        {
            List<string> pieces = new List<string>();
            foreach (string piece in text.Split(separators.ToCharArray()))
            {
                if (piece.Trim() != "")
                    pieces.Add(piece.Trim());
            }
            return pieces;
        }

        protected static List<string> SplitAndTrim(List<string> texts, string separators)
        {
            List<string> pieces = new List<string>();
            foreach (string text in texts)
                pieces.AddRange(SplitAndTrim(text, separators));
            return pieces;
        }

        /// <summary>
        /// Splits "postal address; email: address" into [postal address, email], or gives
        /// [postal address] when there is no email.
        /// </summary>
        protected static List<string> SeparateEmail(string text)
        {
            List<string> result = new List<string>();
            int pos = text.IndexOf("email:", StringComparison.OrdinalIgnoreCase);
            if (pos == -1)
            {
                result.Add(text.Trim());
                return result;
            }
            result.Add(text.Substring(0, pos).Trim().TrimEnd(';').Trim());
            result.Add(text.Substring(pos + "email:".Length).Trim());
            return result;
        }

        /// <summary>
        /// Removes the diacritics of a text, e.g. "é" gives "e".
        /// </summary>
        internal static string LatinToAscii(string inputString)
        {
            string remDia = inputString.Normalize(System.Text.NormalizationForm.FormD);
            System.Text.StringBuilder newSB = new System.Text.StringBuilder();

            for (int i = 0; i < remDia.Length; i++)
            {
                if (System.Globalization.CharUnicodeInfo.GetUnicodeCategory(remDia[i]) != System.Globalization.UnicodeCategory.NonSpacingMark)
                    newSB.Append(remDia[i]);
            }

            return newSB.ToString().Normalize(System.Text.NormalizationForm.FormC);
        }

        /// <summary>
        /// Positions where the text differs from its form without diacritics, e.g. "Müller" gives {1}.
        /// </summary>
        internal static List<int> GetPositionSymbols(string inputString)
        {
            string transformed = LatinToAscii(inputString);
            List<int> positions = new List<int>();

            for (int i = 0; i < Math.Min(inputString.Length, transformed.Length); i++)
            {
                if (inputString[i] != transformed[i])
                    positions.Add(i);
            }
            return positions;
        }
    }

    /// <summary>
    /// One field read from a file: its key and its value lines.
    /// </summary>
    internal struct keyValuesRead
    {
        public string key;
        public List<string> values;
    }
}
