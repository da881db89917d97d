namespace VelvaVo
{
    public class clsProtocolParser
    {
        /// <summary>
        /// The parts between the separators, empty ones included, so "2..1" gives "2", "" and "1".
        /// </summary>
        public static string[] SplitBySeparator(string sText, char cSeparator)
        {
            return sText.Split(cSeparator);
        }
    }
}
