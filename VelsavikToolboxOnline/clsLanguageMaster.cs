/*
 * Loads a multilingual text table from a delimited file and looks texts up by group number, key
 * and language index. LoadLanguageFile reads up to four language names and flag images from the
 * first two rows into Languages. It then files each later data row into a group found or created
 * through FindOrAdd. GetText finds the group and lets it pick the text column for the language.
 * CurrentLanguage selects the language used by the two-argument GetText, and setting it raises
 * LanguageChanged. A one-entry cache of the last group found speeds up repeated lookups in the
 * same group.
 */
using System;
using System.Collections;
using System.IO;
using System.Drawing;


namespace VelsavikToolboxOnline
{
    /// <summary>
    /// Takes no arguments, so listeners must read CurrentLanguage themselves.
    /// </summary>
    public delegate void LanguageMasterEventHandler();

    public class clsLanguageMaster
    {
        public event LanguageMasterEventHandler LanguageChanged;

        public string LanguageDirectory = "";
        public string LanguageFile = "";

        /// <summary>
        /// -1 means no language is selected; the value stays -1 until CurrentLanguage is set while
        /// languages are loaded.
        /// </summary>
        private int tmpCurrentLanguage = -1;
        public int CurrentLanguage
        {
            // Out-of-range values fall back to 0 instead of being rejected: with two languages, 5
            // gives 0 and 1 gives 1. With no languages the index becomes -1 and no event fires.
            // While languages exist, the event fires on every set, even when the value does not
            // change.
            set
            {
                tmpCurrentLanguage = -1;

                int tmpLanguageCount= Languages.Count;

                if (tmpLanguageCount > 0)
                {
                    if (value >= 0 && value < Languages.Count)
                    {
                        tmpCurrentLanguage = value;
                    }
                    else
                    {
                        tmpCurrentLanguage = 0;
                    }

                    if (LanguageChanged != null)
                        LanguageChanged();
                }
            }
            get
            {
                return tmpCurrentLanguage;
            }
        }
        public int LanguageCount
        {
            get
            {
                return Languages.Count;
            }
        }

        /// <summary>
        /// Entries are clsLanguageMasterLanguage objects whose Index equals their position in this
        /// list; Groups holds clsLanguageMasterGroup objects.
        /// </summary>
        public ArrayList Languages = new ArrayList();
        public ArrayList Groups = new ArrayList();

        public bool LoadLanguageFile()
        {
            return LoadLanguageFile(LanguageFile);
        }
        /// <summary>
        /// Expected layout: row 0 holds headers in columns 0 and 1 and language names in columns 2
        /// to 5, and row 1 holds flag image names in the same columns. From row 2 on, column 0 is a
        /// group number, column 1 a key, and columns 2 to 5 the texts for languages 0 to 3. Returns
        /// false when the file is missing or unreadable, has fewer than 3 rows or columns, or
        /// yields no language. Results are appended to Languages and Groups, which are not cleared
        /// first.
        /// </summary>
        public bool LoadLanguageFile(string tmpFileName)
        {
            try
            {
                clsCSVReader tmpCSV;
                int tmpGroup;
                int tmpRow;

                string tmpTXT_Index;
                string tmpTXT_Key;
                string tmpTXT_Text1;
                string tmpTXT_Text2;
                string tmpTXT_Text3;
                string tmpTXT_Text4;


                if (!File.Exists(tmpFileName)) return false;

                tmpCSV = new clsCSVReader();
                if (!tmpCSV.LoadCSV(tmpFileName)) return false;

                if (tmpCSV.Rows < 3) return false;
                if (tmpCSV.Cols < 3) return false;

                if (!tmpCSV.GetCell(0, 0, out tmpTXT_Index)) return false;
                if (!tmpCSV.GetCell(0, 1, out tmpTXT_Key)) return false;

                string tmpTXT_Language;
                string tmpTXT_Image;

                tmpCSV.GetCell(0, 2, out tmpTXT_Language);
                tmpCSV.GetCell(1, 2, out tmpTXT_Image);

                // A language is added only when both its name and its image name are non-empty;
                // its image can still be null if the file is not found.
                if (!string.IsNullOrEmpty(tmpTXT_Language) && !string.IsNullOrEmpty(tmpTXT_Image))
                {
                    AddLanguage(tmpTXT_Language, tmpTXT_Image);
                }

                tmpCSV.GetCell(0, 3, out tmpTXT_Language);
                tmpCSV.GetCell(1, 3, out tmpTXT_Image);
                
                if (!string.IsNullOrEmpty(tmpTXT_Language) && !string.IsNullOrEmpty(tmpTXT_Image))
                {
                    AddLanguage(tmpTXT_Language, tmpTXT_Image);
                }

                tmpCSV.GetCell(0, 4, out tmpTXT_Language);
                tmpCSV.GetCell(1, 4, out tmpTXT_Image);

                if (!string.IsNullOrEmpty(tmpTXT_Language) && !string.IsNullOrEmpty(tmpTXT_Image))
                {
                    AddLanguage(tmpTXT_Language, tmpTXT_Image);
                }

                tmpCSV.GetCell(0, 5, out tmpTXT_Language);
                tmpCSV.GetCell(1, 5, out tmpTXT_Image);

                if (!string.IsNullOrEmpty(tmpTXT_Language) && !string.IsNullOrEmpty(tmpTXT_Image))
                {
                    AddLanguage(tmpTXT_Language, tmpTXT_Image);
                }

                if (Languages.Count == 0) return false;


                // Blank rows, rows starting with '#', and rows whose column 0 is not an integer
                // are skipped. Rows with the same group number go into the same group.
                tmpRow = 2;
                while (tmpRow < tmpCSV.Rows)
                {
                    if (!tmpCSV.IsCellData(tmpRow))
                    {
                        tmpRow++;
                        continue;
                    }
                    tmpCSV.GetCell(tmpRow, 0, out tmpTXT_Index);
                    tmpCSV.GetCell(tmpRow, 1, out tmpTXT_Key);
                    tmpCSV.GetCell(tmpRow, 2, out tmpTXT_Text1);
                    tmpCSV.GetCell(tmpRow, 3, out tmpTXT_Text2);
                    tmpCSV.GetCell(tmpRow, 4, out tmpTXT_Text3);
                    tmpCSV.GetCell(tmpRow, 5, out tmpTXT_Text4);

                    

                    if (int.TryParse(tmpTXT_Index, out tmpGroup) == true)
                    {
                        clsLanguageMasterGroup tmp = FindOrAdd(tmpGroup, true);

                        tmp.AddItem(tmpTXT_Key, tmpTXT_Text1, tmpTXT_Text2, tmpTXT_Text3, tmpTXT_Text4);
                    }

                    tmpRow++;
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        private void AddLanguage(string tmpName, string tmpFlag)
        {
            clsLanguageMasterLanguage tmp = null;

            tmp = new clsLanguageMasterLanguage();
            tmp.Index = Languages.Count;
            tmp.Name = tmpName;
            tmp.Flag = tmpFlag;
            tmp.FlagImage = LoadImage(tmpFlag);

            Languages.Add(tmp);
        }

        /// <summary>
        /// Builds the path from LanguageDirectory and imageName, adding a backslash when needed.
        /// Returns null if the directory or file is missing or the image cannot be loaded.
        /// </summary>
        public Image LoadImage(string imageName)
        {
            Image tmpImage = null;

            try
            {
                if (Directory.Exists(this.LanguageDirectory))
                {
                    string tmpPath = this.LanguageDirectory;

                    if (!tmpPath.EndsWith(@"\"))
                    {
                        tmpPath += @"\";
                    }

                    tmpPath += imageName;

                    if (File.Exists(tmpPath))
                    {
                        tmpImage = Image.FromFile(tmpPath);
                    }
                }

                return tmpImage;
            }
            catch
            {
                return tmpImage;
            }
        }

        /// <summary>
        /// Uses the current language index. Before CurrentLanguage is set, that index is -1, which
        /// yields the "&lt;group.key&gt;" placeholder.
        /// </summary>
        public string GetText(int tmpGroupNumber, string tmpKey)
        {
            return this.GetText(this.tmpCurrentLanguage, tmpGroupNumber, tmpKey);
        }
        public string GetText(int tmpLanguage, int tmpGroupNumber, string tmpKey)
        {
            // Passes false so that a missing group is not created; for example, GetText(10,
            // "Title") with no group 10 returns "<10.Title>".
            clsLanguageMasterGroup tmpGroup = this.FindOrAdd(tmpGroupNumber, false);
            if (tmpGroup == null) return "<" + tmpGroupNumber.ToString() + "." + tmpKey + ">";

            return tmpGroup.GetText(tmpLanguage, tmpKey);
        }
        /// <summary>
        /// Returns "" for an index outside 0..LanguageCount-1.
        /// </summary>
        public string GetLanguageName(int Index)
        {
            for (int i = 0; i < Languages.Count; i++)
            {
                if (Index == i)
                {
                    return ((clsLanguageMasterLanguage)Languages[Index]).Name;
                }
            }

            return "";
        }

        /// <summary>
        /// Last group returned by FindOrAdd; it is reused when the next request asks for the same
        /// group number.
        /// </summary>
        private clsLanguageMasterGroup lastCacheHit = null;

        /// <summary>
        /// Checks the cache, then scans Groups in order. If nothing matches, it returns null, or
        /// with AddIfMissing it creates, stores and caches a new empty group.
        /// </summary>
        private clsLanguageMasterGroup FindOrAdd(int tmpGroupNumber, bool AddIfMissing)
        {
            if (this.lastCacheHit != null)
            {
                if (this.lastCacheHit.GroupNumber == tmpGroupNumber)
                {
                    return this.lastCacheHit;
                }
            }


            foreach (clsLanguageMasterGroup tmpGroup in this.Groups)
            {
                if (tmpGroup.GroupNumber != tmpGroupNumber) continue;
                this.lastCacheHit = tmpGroup;
                return this.lastCacheHit;
            }

            if (!AddIfMissing) return null;
            
            lastCacheHit = new clsLanguageMasterGroup();
            lastCacheHit.GroupNumber = tmpGroupNumber;

            this.Groups.Add(lastCacheHit);

            return lastCacheHit;
        }
    }
}
