/*
 * Reads a whole delimited text file into memory and serves single cells by row and column. It
 * splits one line at a time and keeps the last split line cached. LoadCSV must succeed before
 * IsCellData or GetCell return data, and Clear or a new load resets the file name, row count,
 * column count and cache. Cells that start with the text sign have their first and last characters
 * removed.
 */
using System;
using System.IO;

namespace VelsavikToolboxOnline
{
    public class clsCSVReader
    {
        /// <summary>
        /// Read whenever a row is split, so a change affects rows split later; a row already cached
        /// keeps its earlier split.
        /// </summary>
        public string Separator = ";";
        public string TextSign = "\"";

        /// <summary>
        /// One-element array for string.Split; its element is set to Separator before every split.
        /// </summary>
        private string[] gSeparatorArr = new string[1] { "\"" };
        private string tmpFName = "";
        private int tmpNumRows = 0;
        private int tmpNumCols = 0;

        string[] tmpLines;
        string[] tmpCols;


        /// <summary>
        /// Index of the row whose pieces are held in tmpCols; -1 means nothing is cached.
        /// </summary>
        int lastLineData = -1;

        public string Filename
        {
            get { return tmpFName; }
            set { tmpFName = value; }
        }
        public int Rows
        {
            get { return tmpNumRows; }
        }
        public int Cols
        {
            get { return tmpNumCols; }
        }
        public void Clear()
        {
            tmpFName = "";
            tmpNumRows = 0;
            tmpNumCols = 0;
            tmpLines = null;

            lastLineData = -1;
        }
        /// <summary>
        /// Returns false for a missing or empty file or any read error. Rows counts every line,
        /// including blank and '#' lines. Cols starts as the piece count of the first line and can
        /// grow later in GetCell. Row 0 is left cached.
        /// </summary>
        public bool LoadCSV(string tmpFileName)
        {
            try
            {
                this.Clear();

                if (!File.Exists(tmpFileName)) return false;

                tmpLines = File.ReadAllLines(tmpFileName);
                if (tmpLines.Length == 0) return false;

                tmpFName = tmpFileName;

                tmpNumRows = tmpLines.Length;


                string tmpLine = tmpLines[0];
                gSeparatorArr[0] = this.Separator;
                tmpCols = tmpLine.Split(gSeparatorArr, StringSplitOptions.None);
                if (tmpCols.Length == 0) return false;
                tmpNumCols = tmpCols.Length;

                lastLineData = 0;



                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// True only for a line with non-whitespace text that does not start with '#'; an
        /// out-of-range row raises inside the try and gives false.
        /// </summary>
        public bool IsCellData(int getRow)
        {
            try
            {
                string tmpLine = tmpLines[getRow].Trim();
                if (tmpLine.Length == 0) return false;
                if (tmpLine.StartsWith("#")) return false;

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns false with "" when nothing is loaded, the row is outside 0..Rows-1, the column
        /// is negative, or the column is at or beyond Cols. A row with fewer pieces than Cols
        /// yields true with "" for its missing columns.
        /// </summary>
        public bool GetCell(int getRow, int getCol, out string cellText)
        {
            cellText = "";

            try
            {
                if (tmpNumRows == 0) return false;
                if (tmpNumCols == 0) return false;

                if (getRow < 0 || getRow >= tmpNumRows) return false;
                if (getCol < 0) return false;


                if (this.lastLineData != getRow)
                {

                    string tmpLine = tmpLines[getRow];

                    gSeparatorArr[0] = this.Separator;
                    tmpCols = tmpLine.Split(gSeparatorArr, StringSplitOptions.None);

                    if (tmpCols.Length == 0) return false;


                    lastLineData = getRow;

                    // Cols is the widest row split so far, so its value depends on which rows have
                    // already been read.
                    if (tmpCols.Length > tmpNumCols)
                    {
                        tmpNumCols = tmpCols.Length;
                    }
                }
                if (getCol >= tmpNumCols) return false;

                

                if (getCol >= tmpCols.Length)
                {
                    cellText = "";
                }
                else
                {
                    cellText = tmpCols[getCol];

                    cellText = cellText.Trim();

                    // With the default quote as text sign, "abc" in quotes becomes abc, while a
                    // lone quote or two quotes become "". The last character is dropped whatever
                    // it is, so a quote followed by abc gives ab.
                    if (cellText.StartsWith(this.TextSign)) 
                    {
                        if (cellText.Length == 1)
                        {
                            cellText = "";
                        }
                        else
                        {
                            cellText = cellText.Substring(1);
                            if (cellText.Length == 1)
                            {
                                cellText = "";
                            }
                            else
                            {
                                cellText = cellText.Substring(0, cellText.Length - 1);
                            }
                        }
                    }
      
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
