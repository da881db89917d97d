/*
 * Stores the texts of one numbered group as a list of items, each with a key and up to four
 * language texts, and returns the text for a given key and language index. Also defines the item
 * and language record types that the lookup class fills while loading.
 */
using System;
using System.Collections;

namespace VelsavikToolboxOnline
{
    public class clsLanguageMasterGroup
    {
        public int GroupNumber;

        public ArrayList Items = new ArrayList();


        /// <summary>
        /// Appends without checking for an existing key; when a key appears twice, GetText returns
        /// the first one added.
        /// </summary>
        public void AddItem(string tmpKey, string tmpText1, string tmpText2, string tmpText3, string tmpText4)
        {
            clsLanguageMasterItem tmp = new clsLanguageMasterItem();

            tmp.GroupNumber = this.GroupNumber;
            tmp.Key = tmpKey;

            tmp.Text1 = tmpText1;
            tmp.Text2 = tmpText2;
            tmp.Text3 = tmpText3;
            tmp.Text4 = tmpText4;

            this.Items.Add(tmp);
        }

        /// <summary>
        /// Key comparison ignores case under the current culture. Language 0 to 3 selects Text1 to
        /// Text4. Any other index, a key that is not found, or an exception returns
        /// "&lt;group.key&gt;", e.g. "&lt;10.Title&gt;".
        /// </summary>
        public string GetText(int tmpLanguage, string tmpKey)
        {
            string tmpRetVal = "<" + this.GroupNumber.ToString() + "." + tmpKey + ">";

            try
            {
                foreach  (clsLanguageMasterItem tmpItem in this.Items)
                {
                    if (tmpKey.Equals(tmpItem.Key, StringComparison.CurrentCultureIgnoreCase)) 
                    {
                        switch (tmpLanguage)
                        {
                            case 0:
                                tmpRetVal = tmpItem.Text1;
                                break;
                            case 1:
                                tmpRetVal = tmpItem.Text2;
                                break;
                            case 2:
                                tmpRetVal = tmpItem.Text3;
                                break;
                            case 3:
                                tmpRetVal = tmpItem.Text4;
                                break;
                            default:
                                break;          // Unbekannte Sprache (tmpRetVal hat schon den default Wert)

                        }
                        break;
                    }
                }
            

                return tmpRetVal;
            }
            catch
            {
                return tmpRetVal;
            }
        }
    }

    public class clsLanguageMasterItem
    {
        public int GroupNumber;

        public string Key = "";
        public string Text1 = "";
        public string Text2 = "";
        public string Text3 = "";
        public string Text4 = "";
    }
    public class clsLanguageMasterLanguage
    {
        /// <summary>
        /// Position of this entry in the Languages list, which equals the language index passed to
        /// GetText.
        /// </summary>
        public int Index;
        public string Name = "";
        public string Flag = "";
        /// <summary>
        /// Null when the flag file was not found or could not be loaded.
        /// </summary>
        public System.Drawing.Image FlagImage;
    }
}
