/*
 * Holds display settings and saves them to XML or loads them back. It stores dose-rate and dose
 * values for two levels, a display flag, a graph count, and foreground and background colors for
 * three levels. Each color exists twice: as a string that the XML serializer writes, and as an
 * XmlIgnore Color field for use in code. SaveDataFile copies the Colors into the strings and
 * LoadDataFile turns the strings back into Colors, so code that changes colors should change the
 * Color fields.
 */
using System;

namespace VelsavikToolboxOnline
{
    [Serializable()]
    public class clsConfigData
    {
        public double DoserateL1 = 2.2;
        public double DoserateL2 = 11.8;
        public double DoseL1 = 10;
        public double DoseL2 = 20;
        public int ShowDose = 0;
        public int CountInGraph = 10;
        public string ForeColorL1 = "Green";
        public string BackColorL1 = "White";
        public string ForeColorL2 = "Orange";
        public string BackColorL2 = "White";
        public string ForeColorL3 = "White";
        public string BackColorL3 = "Red";

        /// <summary>
        /// Not serialized; after a load, ConvertColorsBack fills it from the matching string field.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public System.Drawing.Color clForeColorL1 = System.Drawing.Color.Green;
        [System.Xml.Serialization.XmlIgnore()]
        public System.Drawing.Color clBackColorL1 = System.Drawing.Color.Transparent;
        [System.Xml.Serialization.XmlIgnore()]
        public System.Drawing.Color clForeColorL2 = System.Drawing.Color.Orange;
        [System.Xml.Serialization.XmlIgnore()]
        public System.Drawing.Color clBackColorL2 = System.Drawing.Color.Transparent;
        [System.Xml.Serialization.XmlIgnore()]
        public System.Drawing.Color clForeColorL3 = System.Drawing.Color.White;
        [System.Xml.Serialization.XmlIgnore()]
        public System.Drawing.Color clBackColorL3 = System.Drawing.Color.Red;


        /// <summary>
        /// Parses an HTML color string such as "Green" or "#00FF00". An empty string gives
        /// Transparent, and an unparsable string gives Pink instead of an exception.
        /// </summary>
        private System.Drawing.Color LoadColor(string InputColor)
        {
            try
            {
                if (string.IsNullOrEmpty(InputColor)) return System.Drawing.Color.Transparent;
                return System.Drawing.ColorTranslator.FromHtml(InputColor);
            }
            catch (Exception)
            {
                return System.Drawing.Color.Pink;
            }
        }
        /// <summary>
        /// Returns null on any failure, such as a missing file or malformed XML, so callers must
        /// check for null. Elements absent from the XML leave their fields at the initializer
        /// values, because the serializer starts from a new instance.
        /// </summary>
        public static clsConfigData LoadDataFile(string sFileName)
        {
            try
            {
                System.Xml.Serialization.XmlSerializer tmpS = new System.Xml.Serialization.XmlSerializer(typeof(clsConfigData));
                clsConfigData tmpData;
                // The file is closed on a failed read too, so the caller can replace it.
                using (System.IO.FileStream tmpFileStream = new System.IO.FileStream(sFileName, System.IO.FileMode.Open))
                {
                    tmpData = (clsConfigData)tmpS.Deserialize(tmpFileStream);
                }

                // Without this the Color fields would keep their initializer values instead of the
                // loaded strings.
                tmpData.ConvertColorsBack();

                return tmpData;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns false on any exception. On success the file holds the current settings.
        /// </summary>
        public bool SaveDataFile(string sFileName)
        {
            try
            {
                // Must run before serializing, because only the string fields reach the file.
                this.ConvertColors();

                System.Xml.Serialization.XmlSerializer tmpS = new System.Xml.Serialization.XmlSerializer(typeof(clsConfigData));
                System.IO.StreamWriter tmpFileStreamWriter = new System.IO.StreamWriter(sFileName);
                tmpS.Serialize(tmpFileStreamWriter, this);
                tmpFileStreamWriter.Close();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes each Color as an HTML color string. If one conversion throws, the exception is
        /// swallowed and the strings after it keep their old values.
        /// </summary>
        private void ConvertColors()
        {
            try
            {
                ForeColorL1 = System.Drawing.ColorTranslator.ToHtml(this.clForeColorL1);
                BackColorL1 = System.Drawing.ColorTranslator.ToHtml(this.clBackColorL1);

                ForeColorL2 = System.Drawing.ColorTranslator.ToHtml(this.clForeColorL2);
                BackColorL2 = System.Drawing.ColorTranslator.ToHtml(this.clBackColorL2);

                ForeColorL3 = System.Drawing.ColorTranslator.ToHtml(this.clForeColorL3);
                BackColorL3 = System.Drawing.ColorTranslator.ToHtml(this.clBackColorL3);
            }
            catch { }
        }
        /// <summary>
        /// A null or empty string falls back to a fixed color; for background colors that is White,
        /// not the Transparent used by the field initializers. Examples: ForeColorL2 "" gives
        /// Orange, "#FF0000" gives red, and "xyz" gives Pink through LoadColor.
        /// </summary>
        private void ConvertColorsBack()
        {
            if (string.IsNullOrEmpty(this.ForeColorL1))
            {
                this.clForeColorL1 = System.Drawing.Color.Green;
            }
            else    this.clForeColorL1 = LoadColor(this.ForeColorL1);

            if (string.IsNullOrEmpty(this.BackColorL1))
            {
                this.clBackColorL1 = System.Drawing.Color.White;
            }
            else this.clBackColorL1 = LoadColor(this.BackColorL1);

            if (string.IsNullOrEmpty(this.ForeColorL2))
            {
                this.clForeColorL2 = System.Drawing.Color.Orange;
            }
            else
                this.clForeColorL2 = LoadColor(this.ForeColorL2);

            if (string.IsNullOrEmpty(this.BackColorL2))
            {
                this.clBackColorL2 = System.Drawing.Color.White;
            }
            else
                this.clBackColorL2 = LoadColor(this.BackColorL2);

            if (string.IsNullOrEmpty(this.ForeColorL3))
            {
                this.clForeColorL3 = System.Drawing.Color.White;
            }
            else
                this.clForeColorL3 = LoadColor(this.ForeColorL3);

            if (string.IsNullOrEmpty(this.BackColorL3))
            {
                this.clBackColorL3 = System.Drawing.Color.Red;
            }
            else
                this.clBackColorL3 = LoadColor(this.BackColorL3);
        }
    }
}
