/*
 * Helpers for turning English mod lines into Chinese. They test a line against a dictionary
 * entry's template, pull out the numbers that fill the template's {0}..{5} slots, strip inline
 * tags such as {range:..}, and offer small text utilities. The match methods only decide whether
 * the whole line fits an entry's regexString. The map methods take each placeholder present in
 * formatString, find the fixed text beside it, and read the adjacent number out of the English
 * line with isNumericCh. The V2 methods take a DicBean instead of a ModBean, and only the V2 match
 * check catches exceptions.
 */
using POB2CNPOB.Main;
using POB2CNPOB.Util.Bean;
using POB2CNPOB.Util.Process;
using PoeCn2En.Bean;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace POB2CNPOB.Util.Tool
{
    class StringUtil
    {
        /// <summary>
        /// These are the placeholders the map methods look for, in this order. A template slot
        /// numbered above {5} is never extracted.
        /// </summary>
        private static string[] formatSign = { "{0}", "{1}", "{2}", "{3}", "{4}", "{5}" };


        /// <summary>
        /// 返回字串str中所含substring的个数
        /// </summary>
        /// <param name="str"></param>
        /// <param name="substring"></param>
        /// <returns></returns>
        public static int SubstringCount(string str, string substring)
        {
            int count = 0;
            if (str.Contains(substring))
            {
                string replaceStr = str.Replace(substring, "");
                // Removing every occurrence shortens the string by count times the pattern length:
                // "a,b,c" with "," drops from 5 to 3 characters, and (5-3)/1 = 2. Occurrences are
                // counted without overlap, as Replace finds them: "aaa" with "aa" becomes "a", and
                // (3-1)/2 = 1.
                count = (str.Length - replaceStr.Length) / substring.Length;
            }
            return count;
        }


        /// <summary>
        /// Strips leading {variant:..}, {range:..} and {tags:..} prefixes by cutting after the
        /// tag's own "}", then recurses while any such tag remains. Order matters: a variant prefix
        /// is cut before range, range before tags.
        /// </summary>
        public static string removeVariant(string str)
        {
            // before keeps the input so the recursion check can tell whether this pass cut
            // anything.
            string before = str;
            // The "}" is searched for from the tag opener onward, so a closing brace earlier in
            // the string doesn't count as the tag's end.
            if (str.Contains("{variant:") && str.IndexOf("}", str.IndexOf("{variant:")) >= 0)
            {
                // Everything up to and including the tag's "}" is dropped, so text before the tag
                // is lost too.
                str = str.Substring(str.IndexOf("}", str.IndexOf("{variant:")) + 1);
            }

            // This runs on the already cut string: "{variant:1}{range:0.5}+(10-20) to Strength"
            // becomes "{range:0.5}+(10-20) to Strength" after the variant step, then "+(10-20) to
            // Strength" here.
            if (str.Contains("{range:") && str.IndexOf("}", str.IndexOf("{range:")) >= 0)
            {
                str = str.Substring(str.IndexOf("}", str.IndexOf("{range:")) + 1);
            }
            if (str.Contains("{tags:") && str.IndexOf("}", str.IndexOf("{tags:")) >= 0)
            {
                str = str.Substring(str.IndexOf("}", str.IndexOf("{tags:")) + 1);
            }

            // Recursion stops when this pass cut nothing, no "}" remains or none of the three tag
            // openers is present.
            if (!str.Equals(before) && str.Contains("}")
                    && (str.Contains("{tags:") || str.Contains("{range:") || str.Contains("{variant:")))
            {
                return removeVariant(str);
            }
            return str;
        }


        /// <summary>
        /// This is a linear search using String.Equals, which is ordinal and case-sensitive. An
        /// empty array yields false.
        /// </summary>
        public static bool Contains(String[] group, String str)
        {
            foreach (String var in group)
            {
                if (var.Equals(str))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>   
        /// 将Xml内容字符串转换成格式化（Format）后的字符串   
        /// </summary>   
        /// <param name="xmlDoc"></param>   
        /// <returns></returns>   
        public static string ConvertXmlToString(XmlDocument xmlDoc)
        {
            // The indented XML is written to an in-memory stream. With a null encoding,
            // XmlTextWriter writes UTF-8, which matches the UTF-8 reader below.
            MemoryStream stream = new MemoryStream();
            // 使用XmlTextWriter（也可以直接使用XmlDocument的Save方法保存）  
            XmlTextWriter writer = new XmlTextWriter(stream, null);
            writer.Formatting = Formatting.Indented; // 设置XmlTextWriter的Formatting属性为Formatting.Indented   
            xmlDoc.Save(writer);
            // 将XmlTextWrite写的内容读到StreamReader中（XmlReader不包含Read方法，要从XmlReader里读取字符串没那么方便）  
            StreamReader sr = new StreamReader(stream, System.Text.Encoding.UTF8);
            // Writing left the stream position at the end; without rewinding, ReadToEnd would
            // start there and return an empty string.
            stream.Position = 0;
            // 从StreamReader中读出字符串为所需字符串  
            string outputStr = sr.ReadToEnd();
            // 关闭StreamReader、Stream  
            sr.Close();
            stream.Close();
            return outputStr;
        }
        /// <summary>
        /// 将前面一个替换字符串
        /// </summary>
        /// <param name="input"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        /// <returns></returns>
        public static string ReplaceFirst(string input, string oldValue, string newValue)
        {
            // oldValue is treated as a regular expression, not literal text, so characters such as
            // "(" or "+" act as regex syntax. Multiline lets ^ and $ match at each line break.
            Regex reObj = new Regex(oldValue, RegexOptions.Multiline);
            // A count of 1 replaces only the leftmost match, and a null newValue deletes it.
            // newValue may contain $1-style substitutions, which Regex.Replace expands.
            return reObj.Replace(input, newValue == null ? "" : newValue, 1);
        }

        /// <summary>
        /// 只差替换的变量值不一致则退出，冗余代码
        /// 检查词条是否匹配,满足匹配返回true;v2是添加新的匹配规则DicBean
        /// </summary>
        /// <param name="cnmb"></param>
        /// <param name="cnmod"></param>
        /// <returns></returns>
        public static bool isValModBeanV2(DicBean cnmb, string cnmod)
        {
            try
            {
                // The match must cover the whole line. Regex.Match returns the first hit anywhere,
                // and comparing group 0 with cnmod case-insensitively rejects partial hits. For
                // example, "\d+% increased Life" matches "10% increased Life" inside "10%
                // increased Life Regeneration rate", but the equality fails.
                Match match = Regex.Match(cnmod, cnmb.regexString, RegexOptions.IgnoreCase);

                if (match.Success && match.Groups[0].ToString().ToLower().Equals(cnmod.ToLower()))
                {
                    return true;
                }
            } catch(Exception)
            {
                // A regexString that can't be parsed, or any other exception during matching, is
                // reported as no match.
                return false;
            }

            return false;
        }

        /// <summary>
        /// 只差替换的变量值不一致则退出，冗余代码
        /// 检查词条是否匹配,满足匹配返回true;
        /// </summary>
        /// <param name="cnmb"></param>
        /// <param name="cnmod"></param>
        /// <returns></returns>
        public static bool isValModBean(ModBean cnmb, string cnmod)
        {
            // This is the same whole-line test without the catch, so a malformed regexString
            // throws to the caller.
            Match match = Regex.Match(cnmod, cnmb.regexString, RegexOptions.IgnoreCase);

            if (match.Success && match.Groups[0].ToString().ToLower().Equals(cnmod.ToLower()))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 给出一个匹配后的ModBean,返回其占位符对应的参数列表,得到能用的词条key:{0},val:"4",v2是添加新的匹配规则map
        /// </summary>
        /// <param name="mb"></param>
        /// <param name="enmod"></param>
        /// <returns></returns>
        public static Dictionary<string, string> ModBean2MapV2(DicBean mb, string enmod)
        {
            Dictionary<string, string> reMap = new Dictionary<string, string>();
            // Only placeholders present in formatString get a key. For example, a template using
            // {0} and {1} yields two entries, each read independently from enmod, and a value is
            // an empty string when no number sits at its anchor.
            for (int i = 0; i < formatSign.Length; i++)
            {
                if (mb.formatString.Contains(formatSign[i]))
                {
                    reMap.Add(formatSign[i], ModBean2NumStrV2(mb, formatSign[i], enmod));
                }
            }
            return reMap;
        }

        /// <summary>
        /// 给出一个匹配后的ModBean,返回其占位符对应的参数列表,得到能用的词条key:{0},val:"4"
        /// </summary>
        /// <param name="mb"></param>
        /// <param name="enmod"></param>
        /// <returns></returns>
        public static Dictionary<string,string> ModBean2Map(ModBean mb, string enmod)
        {
            // This is the same per-placeholder collection as ModBean2MapV2, for ModBean entries.
            Dictionary<string, string> reMap = new Dictionary<string, string>();
            for (int i = 0; i < formatSign.Length; i++)
            {
                if (mb.formatString.Contains(formatSign[i])){
                    reMap.Add(formatSign[i], ModBean2NumStr(mb, formatSign[i],enmod));
                }
            }
            return reMap;
        }

        /// <summary>
        /// 得到替换数值,主要处理4.6 左闭右开的情况
        /// </summary>
        /// <param name="mb"></param>
        /// <param name="formatVal"></param>
        /// <param name="enmod"></param>
        /// <returns></returns>
        public static string ModBean2NumStrV2(DicBean mb, string formatVal, string enmod)
        {
            string leftdifstr = "";
            string rightdifstr = "";

            //得到思维模式中位于{0}左侧的固定字符串
            int index = mb.formatString.IndexOf(formatVal) - 1;
            // This walks left from the placeholder until the previous placeholder's "}" or the
            // start of the template. For "Adds {0} to {1} Physical Damage", the left anchor of {0}
            // is "Adds" and that of {1} is "to".
            for (; index >= 0 && (mb.formatString.Substring(index,1).Equals("}") == false); index--)
            {
                leftdifstr = mb.formatString.Substring(index,1) + leftdifstr;
            }
            leftdifstr = leftdifstr.Trim();

            //得到思维模式中位于{0}右侧的固定字符串
            index = mb.formatString.IndexOf(formatVal) + formatVal.Length;
            // This walks right until the next "{" or the end of the template. In the same
            // template, the right anchor of {0} is "to" and that of {1} is "Physical Damage".
            for (; index < mb.formatString.Length && mb.formatString.Substring(index, 1).Equals("{") == false; index++)
            {
                rightdifstr += mb.formatString.Substring(index,1);
            }
            rightdifstr = rightdifstr.Trim();

            // The longer anchor wins. A longer left anchor means the number follows it in enmod;
            // otherwise the number precedes the right anchor. Ties, including both anchors empty,
            // go to the right anchor. Trace with "Adds 5 to 10 Physical Damage": {0} has left
            // "Adds" (4) against right "to" (2), so it uses the left anchor and yields "5". {1}
            // has "to" (2) against "Physical Damage" (15), so it uses the right anchor and yields
            // "10".
            string afterreplaceval = "";
            //默认无参数时{0},则只在一侧.options:dif1 dif2一定有一个长度是0. dif1长才处理。
            if (leftdifstr.Trim().Length > rightdifstr.Length)
            {
                //dif1:#% of Physical Attack Damage Leeched as Life rif1:   to    dif2:  
                //原词条：7% of Damage is Leeched as Life
                //替换->待替换词条：#% of Physical Attack Damage Leeched as Life
                //规则里是:{0}% of ... Leeched as Life
                //左侧的固定词条，{0}前面的词条
                //在待替换词条查找位置，通过位置，获得{0}部分数值的待替换词条：
                //获得替换后数值
                string tarstr = "";

                // The anchor is searched case-sensitively first, then with a lowercase comparison.
                // In both paths, when the computed cut point reaches the end of enmod, the whole
                // trimmed line is scanned instead of an empty tail.
                if ((enmod.IndexOf(leftdifstr) == -1) == true)
                {
                    if (enmod.ToLower().IndexOf(leftdifstr.ToLower()) + leftdifstr.ToLower().Length >= enmod.ToLower().Length)
                    {
                        tarstr = enmod.Trim();
                    }
                    else
                    {
                        tarstr = enmod.Substring(enmod.ToLower().IndexOf(leftdifstr.ToLower()) + leftdifstr.ToLower().Length).Trim();
                    }
                }
                else
                {
                    if (enmod.IndexOf(leftdifstr) + leftdifstr.Length >= enmod.Length)
                    {
                        tarstr = enmod.Trim();
                    }
                    else
                    {
                        tarstr = enmod.Substring(enmod.IndexOf(leftdifstr) + leftdifstr.Length).Trim();
                    }
                }
                // This collects characters from the start while each passes isNumericCh and stops
                // at the first one that doesn't. "5 to 10 Physical Damage" gives "5", and "+12%
                // increased" gives "+12" because "%" ends the scan.
                for (int i = 0; i < tarstr.Length; i++)
                {
                    if (isNumericCh(tarstr.Substring(i, 1)) == false)
                    {
                        break;
                    }
                    afterreplaceval += tarstr.Substring(i, 1);
                }
            }
            else //dif2 
            {
                string tarstr = "";

                // This mirrors the left-anchor case: the text before the anchor's first occurrence
                // is kept. If the anchor starts enmod or isn't found in either case, the whole
                // trimmed line is scanned from the end. An empty anchor is found at index 0, so it
                // also takes the whole line.
                if ((enmod.IndexOf(rightdifstr) == -1) == true)
                {
                    if (enmod.ToLower().IndexOf(rightdifstr.ToLower()) == 0)
                    {
                        tarstr = enmod.Trim();
                    }
                    else if (enmod.ToLower().IndexOf(rightdifstr.ToLower()) == -1)
                    {
                        tarstr = enmod.Trim();
                    }
                    else
                    {
                        tarstr = enmod.Substring(0, enmod.ToLower().IndexOf(rightdifstr.ToLower())).Trim();
                    }
                }
                else
                {
                    if (enmod.IndexOf(rightdifstr) == 0)
                    {
                        tarstr = enmod.Trim();
                    }
                    else
                    {
                        tarstr = enmod.Substring(0, enmod.IndexOf(rightdifstr)).Trim();
                    }
                }

                // Reads numeric characters backwards from the end of the text before the anchor,
                // so signs and "." are kept: "+25 to maximum Life" yields "+25".
                for (int i = (tarstr.Length - 1); i >= 0; i--)
                {
                    if (isNumericCh(tarstr.Substring(i, 1)) == false)
                    {
                        break;
                    }
                    afterreplaceval = tarstr.Substring(i, 1) + afterreplaceval;
                }
            }
            // The result is empty when no numeric character sits directly beside the anchor, and
            // the map then stores "" for that placeholder.
            return afterreplaceval;
        }

        /// <summary>
        /// 得到替换数值,主要处理4.6 左闭右开的情况
        /// </summary>
        /// <param name="mb"></param>
        /// <param name="formatVal"></param>
        /// <param name="enmod"></param>
        /// <returns></returns>
        public static string ModBean2NumStr(ModBean mb, string formatVal, string enmod)
        {
            //得到思维模式中位于{0}左侧的固定字符串
            int index = mb.formatString.IndexOf(formatVal) - 1;
            // This method runs the same anchor search, longer-anchor choice and digit scan as
            // ModBean2NumStrV2, on a ModBean's formatString.
            string leftdifstr = "";
            for (; index >= 0 && (mb.formatString.Substring(index,1).Equals("}") == false); index--)
            {
                leftdifstr = mb.formatString.Substring(index,1) + leftdifstr;
            }
            leftdifstr = leftdifstr.Trim();

            //得到思维模式中位于{0}右侧的固定字符串
            index = mb.formatString.IndexOf(formatVal) + formatVal.Length;
            string rightdifstr = "";
            for (; index < mb.formatString.Length && mb.formatString.Substring(index, 1).Equals("{") == false; index++)
            {
                rightdifstr += mb.formatString.Substring(index,1);
            }
            rightdifstr = rightdifstr.Trim();

            // For example, with formatString "{0}% increased Attack Speed" and enmod "15%
            // increased Attack Speed", the left anchor is empty and the right anchor is "%
            // increased Attack Speed". The text before the right anchor is "15", which is read
            // back to "15".
            string afterreplaceval = "";

            //默认无参数时{0},则只在一侧.options:dif1 dif2一定有一个长度是0. dif1长才处理。
            if (leftdifstr.Trim().Length > rightdifstr.Length)
            {
                //dif1:#% of Physical Attack Damage Leeched as Life rif1:   to    dif2:  
                //原词条：7% of Damage is Leeched as Life
                //替换->待替换词条：#% of Physical Attack Damage Leeched as Life
                //规则里是:{0}% of ... Leeched as Life
                //左侧的固定词条，{0}前面的词条
                //在待替换词条查找位置，通过位置，获得{0}部分数值的待替换词条：
                //获得替换后数值
                string tarstr = "";

                if ((enmod.IndexOf(leftdifstr) == -1) == true)
                {
                    if (enmod.ToLower().IndexOf(leftdifstr.ToLower()) + leftdifstr.ToLower().Length >= enmod.ToLower().Length)
                    {
                        tarstr = enmod.Trim();
                    }
                    else
                    {
                        tarstr = enmod.Substring(enmod.ToLower().IndexOf(leftdifstr.ToLower()) + leftdifstr.ToLower().Length).Trim();
                    }
                }
                else
                {
                    if (enmod.IndexOf(leftdifstr) + leftdifstr.Length >= enmod.Length)
                    {
                        tarstr = enmod.Trim();
                    }
                    else
                    {
                        tarstr = enmod.Substring(enmod.IndexOf(leftdifstr) + leftdifstr.Length).Trim();
                    }
                }
                for (int i = 0; i < tarstr.Length; i++)
                {
                    if (isNumericCh(tarstr.Substring(i, 1)) == false)
                    {
                        break;
                    }
                    afterreplaceval += tarstr.Substring(i, 1);
                }
            }
            else //dif2 
            {
                string tarstr = "";

                if ((enmod.IndexOf(rightdifstr) == -1) == true)
                {
                    if (enmod.ToLower().IndexOf(rightdifstr.ToLower()) == 0)
                    {
                        tarstr = enmod.Trim();
                    }
                    else if (enmod.ToLower().IndexOf(rightdifstr.ToLower())== -1)
                    {
                        tarstr = enmod.Trim();
                    }
                    else
                    {
                        tarstr = enmod.Substring(0, enmod.ToLower().IndexOf(rightdifstr.ToLower())).Trim();
                    }
                }
                else
                {
                    if (enmod.IndexOf(rightdifstr) == 0)
                    {
                        tarstr = enmod.Trim();
                    }
                    else
                    {
                        tarstr = enmod.Substring(0, enmod.IndexOf(rightdifstr)).Trim();
                    }
                }

                // Because it scans backward, the digits nearest the anchor are taken: "Adds 5 to
                // 10" yields "10", not "5".
                for (int i = (tarstr.Length - 1); i >= 0; i--)
                {
                    if (isNumericCh(tarstr.Substring(i, 1)) == false)
                    {
                        break;
                    }
                    afterreplaceval = tarstr.Substring(i, 1) + afterreplaceval;
                }

            }

            return afterreplaceval;
        }

        /// <summary>
        /// 判断是否是intstring
        /// </summary>
        /// <param name="instring"></param>
        /// <returns></returns>
        public static Boolean isNumericCh(string instring)
        {
            // Every part of the pattern is optional, so a single character passes if it is a
            // digit, "+", "-" or ".", and spaces or "%" fail. An empty string also matches. Longer
            // input such as "-1.5" matches, while "1.2.3" doesn't.
            return Regex.IsMatch(instring, @"^[+-]?\d*[.]?\d*$");
        }

        //判断是否为英文
        public static bool IsEnglishAscii(string str)
        {
            // Null counts as not English. Any other string, including an empty one or one with
            // non-ASCII symbols, counts as English unless one of its characters falls in the range
            // IsHanZi checks.
            if (str == null)
            {
                return false;
            }

            char[] cs = str.ToCharArray();
            foreach (char c in cs)
            {
                // The loop returns at the first Chinese character, so the rest of the string isn't
                // examined.
                if (IsHanZi(c.ToString()))
                {
                    return false;
                }
            }
            return true;

        }

        /// <summary>
        /// IsMatch looks anywhere in its input, so with a longer string this returns true if any
        /// character is in the range.
        /// </summary>
        private static bool IsHanZi(string ch)
        {

            // A character in the CJK Unified Ideographs block counts as Chinese, whatever the
            // system code page.
            if (Regex.IsMatch(ch, @"[\u4e00-\u9fa5]"))//是汉字  
            {
                return true;
            }
            else
            {
                return false;
            }
        }

    }
}
