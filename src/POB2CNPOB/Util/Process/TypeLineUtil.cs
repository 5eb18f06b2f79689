/*
 * Maps a fixed set of English jewel base names to Chinese names through two parallel arrays whose
 * indices must stay aligned. containEN checks for an exact, case-insensitive name. IsSupportAbyJew
 * and AbyTypeLine look, case-sensitively, for any listed name inside a longer type line, and
 * AbyTypeLine returns the Chinese name at the first matching index or an empty string.
 */
using System;

namespace POB2CNPOB.Util.Process
{
    class TypeLineUtil
    {
        public static string[] AbyjewEn = new String[]{ "Murderous Eye Jewel", "Searching Eye Jewel", "Hypnotic Eye Jewel", "Ghastly Eye Jewel" };
        public static string[] AbyjewCn = new String[]{ "凶残之凝珠宝", "锐利之凝珠宝", "安睡之凝珠宝", "苍白之凝珠宝"};

        public static bool containEN(String enname)
        {
            foreach (string jewelName in AbyjewEn)
            {
                if (enname.ToLower().Equals(jewelName.ToLower()))
                {
                    return true;
                }
            }
            return false;
        }

        

        public static bool IsSupportAbyJew(String typeLine)
        {
            foreach (string jewelName in AbyjewEn)
            {
                if (typeLine.Contains(jewelName))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// For example, a type line containing "Searching Eye Jewel" matches at index 1 and yields
        /// 锐利之凝珠宝.
        /// </summary>
        public static string AbyTypeLine(String typeLine)
        {
            int index = 0;
            foreach (string jewelName in AbyjewEn)
            {
                if (typeLine.Contains(jewelName))
                {
                    return AbyjewCn[index];
                }
                index++;
            }
            return "";
        }
    }
}
