/*
 * Translates single mod lines or item names between English and Chinese by searching dictionaries.
 * Most methods take each entry as a JSON string holding an array of two parallel arrays, where
 * element i of the match array pairs with element i of the format array. Matching is by substring,
 * by exact text, by case-insensitive regexString, or by StringUtil's pattern check, which also
 * yields values that are substituted into the chosen format. The first match in list order wins;
 * where a retsour flag exists, it chooses between returning the input and an empty string when
 * nothing matches.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using POB2CNPOB.Util.Bean;
using POB2CNPOB.Util.Json;
using POB2CNPOB.Util.Tool;
using PoeCn2En.Bean;
using System;
using System.Collections.Generic;


namespace POB2CNPOB.Util.Process
{
    public class ModUtil
    {
        /// <summary>
        /// Returns the format paired with the first match string that occurs anywhere inside mod,
        /// so a match string "Ring" would hit the mod "Gold Ring". There is no try/catch here, so a
        /// malformed entry throws out of the method.
        /// </summary>
        public static string en2cnContainItem(string mod, List<string> enandcn, bool retsour)
        {
            foreach (string entry in enandcn)
            {
                if (entry == null)
                {
                    continue;
                }
                JArray jsonObj = JArray.Parse(entry);
                if (jsonObj == null)
                {
                    continue;
                }
                // Each half is parsed again from its own text, so it may be either a nested JSON
                // array or a string holding array JSON.
                JArray regElegant = JArray.Parse(jsonObj[0].ToString());
                JArray fomateEleGant = JArray.Parse(jsonObj[1].ToString());

                if (regElegant == null || fomateEleGant == null)
                {
                    continue;
                }
                // Both arrays are indexed by the format array's length, so the match array must be
                // at least as long or indexing throws.
                for (int i = 0; i < fomateEleGant.Count; i++)
                {
                    string formatString = fomateEleGant[i].ToString();
                    string recvString = regElegant[i].ToString();
                    if (mod.Contains(recvString))
                    {
                        // Dictionary text stores line breaks as a literal backslash followed by n,
                        // and they become real newlines here.
                        return formatString.Replace("\\n", "\n");
                    }
                }

            }
            if (retsour)
            {
                return mod;
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Exact-match item lookup that returns the input unchanged when nothing matches.
        /// </summary>
        public static string en2cnEq(string mod, List<string> enandcn)
        {
            return en2cnEqItem(mod, enandcn, true);
        }
        /// <summary>
        /// Same exact lookup as en2cnEqMods but over pre-parsed entries. entry[0][0] supplies the
        /// compared regexString and entry[1][0] the returned formatString, and any further beans in
        /// those lists are never read.
        /// </summary>
        public static string en2cnEqModsV2(string mod, List <List<List<DicBean>>> dicList, bool retsour)
        {
            foreach (List<List<DicBean>> entry in dicList)
            {
                // An entry needs at least two lists. Shorter entries are printed and skipped,
                // while an empty inner list still throws when indexed.
                if (entry.Count > 1)
                {
                    DicBean frist = entry[0][0];
                    DicBean second = entry[1][0];
                    // Whole-string comparison after lowercasing both sides, so "Life" matches
                    // "life" but not "+10 to life".
                    if(frist.regexString.ToLower().Equals(mod.ToLower()))
                    {
                        return second.formatString;
                    }
                    else
                    {
                        continue;
                    }
                }
                else
                {
                    Console.WriteLine("字典错误：" + JsonConvert.SerializeObject(entry));
                }

            }
            if (retsour)
            {
                return mod;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Case-insensitive whole-string lookup. Each element of the match array is parsed as an
        /// object and its regexString is compared with mod. On a hit, the paired element's
        /// formatString is returned without newline conversion.
        /// </summary>
        public static string en2cnEqMods(string mod, List<string> enandcn, bool retsour)
        {
            foreach (string entry in enandcn)
            {
                if (entry == null || entry.Trim().Length <= 0)
                {
                    continue;
                }
                try
                {
                    // A backslash-dot right after a plus is not a valid JSON escape, so the
                    // backslash is doubled before parsing. The parsed string then still holds a
                    // single backslash before the dot.
                    JArray jsonObj = JArray.Parse(entry.Replace("+\\.", "+\\\\."));
                    if (jsonObj == null)
                    {
                        continue;
                    }
                    JArray regElegant = JArray.Parse(jsonObj[0].ToString());
                    JArray fomateEleGant = JArray.Parse(jsonObj[1].ToString());
                    if (regElegant == null || fomateEleGant == null)
                    {
                        continue;
                    }
                    for (int i = 0; i < fomateEleGant.Count; i++)
                    {
                        string eleString = fomateEleGant[i].ToString();
                        string regString = regElegant[i].ToString();
                        JObject regJson = JObject.Parse(regString);
                        if (regJson.GetValue("regexString").ToString().ToLower().Equals(mod.ToLower()))
                        {
                            JObject elegantJson = JObject.Parse(eleString);
                            return elegantJson.GetValue("formatString").ToString();
                        }

                    }
                }
                catch (Exception)
                {
                    // A malformed entry is printed and skipped, and the search continues with the
                    // next entry.
                    Console.WriteLine("cnenmods="+entry);
                }
            }
            if (retsour)
            {
                return mod;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Exact, case-sensitive name lookup that first strips the replica wording and adds a
        /// Chinese marker back after translation.
        /// </summary>
        public static string en2cnEqItem(string mod, List<string> enandcn, bool retsour)
        {
            string pre = "";
            // Replace removes every occurrence of "Replica ", not only the prefix. For example,
            // "Replica Foo" is looked up as "Foo", and a hit returns its translation with 【仿品】
            // appended. When nothing matches, the stripped name comes back without the marker.
            if (mod.StartsWith("Replica "))
            {
                mod = mod.Replace("Replica ", "");
                pre = "【仿品】";
            }
            foreach (string entry in enandcn)
            {
                if (entry == null || entry.Trim().Length <= 0)
                {
                    continue;
                }
                try
                {
                    JArray jsonObj = JArray.Parse(entry.Replace("+\\.", "+\\\\."));
                    if (jsonObj == null)
                    {
                        continue;
                    }
                    JArray regElegant = JArray.Parse(jsonObj[0].ToString());
                    JArray fomateEleGant = JArray.Parse(jsonObj[1].ToString());
                    if (regElegant == null || fomateEleGant == null)
                    {
                        continue;
                    }
                    for (int i = 0; i < fomateEleGant.Count; i++)
                    {
                        string formatString = fomateEleGant[i].ToString();
                        string recvString = regElegant[i].ToString();
                        if (recvString.Equals(mod))
                        {
                            return formatString.Replace("\\n", "\n") + pre;
                        }
                    }
                }
                catch (Exception)
                {
                    Console.WriteLine("cnenmods="+ entry);
                }
            }
            if (retsour)
            {
                return mod; 
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Reverse direction: the first array of each entry is used as formats and the second as
        /// patterns, so a Chinese mod is matched against the side EnMod2Cn outputs and the other
        /// side's format is filled in. There is no exception handling, and an unmatched mod yields
        /// an empty string.
        /// </summary>
        public static string CnMod2En(string cnmod, List<string> modsjsonlist)
        {
            // Text that StringUtil.IsEnglishAscii accepts is treated as already English and
            // returned unchanged.
            if (StringUtil.IsEnglishAscii(cnmod))
            {
                return cnmod;
            }
            string ret = "";
            for (int i=0;i< modsjsonlist.Count; i++)
            {
                if(modsjsonlist != null)
                {
                    JArray jsonObj = JArray.Parse(modsjsonlist[i].Replace("+\\.", "+\\\\."));
                    // Entries with fewer than two arrays have nothing to pair and are skipped.
                    if (jsonObj == null || jsonObj.Count <= 1)
                    {
                        continue;
                    }
                    JArray fomateEleGant = JArray.Parse(jsonObj[0].ToString());
                    JArray regElegant = JArray.Parse(jsonObj[1].ToString());
                    if (fomateEleGant == null || regElegant == null)
                    {
                        continue;
                    }
                    for (int j = 0; j < regElegant.Count; j++)
                    {
                        string regString = regElegant[j].ToString();
                        string eleString = fomateEleGant[j].ToString();
                        ModBean regJson = JsonPra.Str2ModBean(regString);
                        ModBean eleJson = JsonPra.Str2ModBean(eleString);
                        // isValModBean decides whether the pattern fits the mod, and ModBean2Map
                        // then supplies replacements whose keys are substituted into the format.
                        if (StringUtil.isValModBean(regJson, cnmod))
                        {
                            ret = eleJson.formatString;
                            Dictionary<string, string> map = StringUtil.ModBean2Map(regJson, cnmod);

                            foreach (KeyValuePair<string, string> kvp in map)
                            {
                                // Collapses a doubled plus that appears when the format already
                                // carries a sign and the value also has one. For example, "+"
                                // before a key filled with "+10" gives "++10", which is reduced to
                                // "+10".
                                ret = ret.Replace(kvp.Key, kvp.Value).Replace("++", "+");
                            }
                            return ret;
                        }
                    }
                }
                
            }
            return ret;
        }
        /// <summary>
        /// With these defaults, an unmatched mod gives an empty string and no item-slot filter
        /// applies.
        /// </summary>
        public static string EnMod2Cn(string enmod, List<string> modsjsonlist)
        {
            return EnMod2Cn(enmod, modsjsonlist, false);
        }

        public static string EnMod2Cn(string enmod, List<string> modsjsonlist, bool retsour)
        {
            return EnMod2Cn(enmod, modsjsonlist, retsour, "");
        }

        

        /// <summary>
        /// Pattern-based English-to-Chinese lookup with value substitution. ret is fixed before the
        /// loop, so an unmatched mod returns the input or an empty string according to retsour, and
        /// the first fitting pattern in list order wins.
        /// </summary>
        public static string EnMod2Cn(string enmod, List<string> modsjsonlist, bool retsour, string inventoryId)
        {

            string ret = retsour ? enmod : "";
            for (int i = 0; i < modsjsonlist.Count; i++)
            {

                if (modsjsonlist != null)
                {
                    try
                    {
                        string modRegStr = modsjsonlist[i].Replace("+\\.", "+\\\\.");
                        JArray jsonObj = JArray.Parse(modRegStr);

                        if (jsonObj == null || jsonObj.Count <= 1)
                        {
                            continue;
                        }
                        JArray regElegant = JArray.Parse(jsonObj[0].ToString());
                        JArray fomateEleGant = JArray.Parse(jsonObj[1].ToString());
                        if (regElegant == null || fomateEleGant == null)
                        {
                            continue;
                        }
                        for (int j = 0; j < regElegant.Count; j++)
                        {
                            string regString = regElegant[j].ToString();
                            string eleString = fomateEleGant[j].ToString();
                            ModBean regJson = JsonPra.Str2ModBean(regString);
                            ModBean eleJson = JsonPra.Str2ModBean(eleString);

                            bool flag = true;
                            // For PassiveJewels, Flask, Amulet, Ring and Belt slots, a candidate
                            // is excluded when its raw format element text begins with 该装备的, or
                            // begins with 该装备 and contains 攻击格挡率. A null or empty slot name, or
                            // any other slot, applies no filter.
                            if (inventoryId != null && inventoryId.Length > 0)
                            {
                                if (inventoryId.Equals("PassiveJewels") 
                                    || inventoryId.Equals("Flask")
                                    || inventoryId.Equals("Amulet")
                                    || inventoryId.Equals("Ring")
                                    || inventoryId.Equals("Belt")
                                    )
                                {
                                    if (eleString.StartsWith("该装备的")
                                        || (eleString.StartsWith("该装备") 
                                        && eleString.Contains("攻击格挡率")))
                                    {
                                        flag = false;
                                    }
                                }
                                
                            }

                            if (flag &&StringUtil.isValModBean(regJson, enmod))
                            {
                                ret = eleJson.formatString;
                                Dictionary<string, string> map = StringUtil.ModBean2Map(regJson, enmod);
                                foreach (KeyValuePair<string, string> kvp in map)
                                {
                                    // Both doubled plus and doubled minus signs are collapsed
                                    // after each replacement.
                                    ret = ret.Replace(kvp.Key, kvp.Value).Replace("++", "+").Replace("--", "-");
                                }
                                return ret;
                            }

                           
                        }
                    }
                    catch (Exception)
                    {
                        // A failing entry is printed and skipped so that later entries are still
                        // tried.
                        Console.WriteLine("cnenmods=" + modsjsonlist[i]);
                    }

                }

            }
            return ret;
        }

        /// <summary>
        /// Translates a mod containing one or two parenthesised ranges. Each range is hidden behind
        /// a numeric placeholder, the rest is translated with EnMod2Cn, and the ranges are then put
        /// back.
        /// </summary>
        public static string EnMod2CnRange(string enmod, List<string> modsjsonlist, bool retsour)
        {

            string ret = retsour ? enmod : "";

            // Bracket counts come from the original text. Unequal counts or more than two pairs
            // only print a message and return the initial ret, and zero pairs return it silently.
            int zcnt = StringUtil.SubstringCount(enmod, "(");
            int ycnt = StringUtil.SubstringCount(enmod, ")");

            // Replace already swaps every occurrence, so each loop body runs at most once.
            while (enmod.Contains("("))
            {
                enmod = enmod.Replace("(", "左");
            }
            while (enmod.Contains(")"))
            {
                enmod = enmod.Replace(")", "右");
            }
            if(ycnt == zcnt )
            {
                if(ycnt == 1)
                {

                    // Takes everything from the first opening bracket to the first closing bracket
                    // inclusive. The opening bracket must come first; otherwise the length is
                    // negative and Substring throws.
                    string c1 = enmod.Substring(enmod.IndexOf("左"), enmod.IndexOf("右") - enmod.IndexOf("左") + 1);
                    c1= c1.Replace("左", "(").Replace("右", ")");
                    
                    // For example, "Adds (10-15) Fire Damage" becomes "Adds 99999 Fire Damage", so
                    // the dictionary sees a plain number where the range was. After translation,
                    // 99999 is replaced by "(10-15)" again.
                    enmod = enmod.Replace("左", "(").Replace("右", ")").Replace(c1, "99999");
                    
                    // No inventory filter is passed here. With retsour false, an unmatched mod
                    // becomes empty before the restore step, so nothing is put back.
                    enmod = EnMod2Cn(enmod, modsjsonlist, retsour);
                    enmod = enmod.Replace("99999", c1);
                    ret = enmod;
                }else if (ycnt == 2)
                {
                    string c1 = enmod.Substring(enmod.IndexOf("左"), enmod.IndexOf("右") - enmod.IndexOf("左") + 1);
                    c1 = c1.Replace("左", "(").Replace("右", ")");
                    // With two pairs, the first range runs from the first brackets and the second
                    // from the last brackets. They are hidden as 99999 and 88888 respectively.
                    string c2 = enmod.Substring(enmod.LastIndexOf("左"), enmod.LastIndexOf("右") - enmod.LastIndexOf("左") + 1);
                    c2 = c2.Replace("左", "(").Replace("右", ")");
                    enmod = enmod.Replace("左", "(").Replace("右", ")").Replace(c1, "99999").Replace(c2, "88888");
                    enmod = EnMod2Cn(enmod, modsjsonlist, retsour);
                    enmod = enmod.Replace("99999", c1).Replace("88888", c2);
                    ret = enmod;
                }else if (ycnt > 0)
                {
                    Console.WriteLine(ycnt.ToString() + "次的【EnMod2CnRange】未知词条：" + enmod);
                }
            }
            else
            {
                Console.WriteLine("【EnMod2CnRange】未知词条：" + enmod);
            }


            return ret;
        }
        /// <summary>
        /// Pre-parsed variant of EnMod2Cn in which entry[0][0] is the pattern checked by
        /// isValModBeanV2 and entry[1][0] supplies the format. When istree is set, every entry
        /// whose format starts with 该装备 is skipped, which covers both prefixes tested.
        /// </summary>
        public static string EnMod2CnV2(string enmod, List<List<List<DicBean>>> modsjsonlist, bool retsour, bool istree)
        {
            string ret = retsour ? enmod : "";

            foreach (List<List<DicBean>> entry in modsjsonlist)
            {
                if (entry.Count > 1)
                {
                    DicBean frist = entry[0][0];
                    DicBean second = entry[1][0];
                    if (istree && (second.formatString.StartsWith("该装备的") || second.formatString.StartsWith("该装备")))
                    {
                        continue;
                    }
                    else
                    {
                        if (StringUtil.isValModBeanV2(frist, enmod))
                        {
                            ret = second.formatString;
                            Dictionary<string, string> map = StringUtil.ModBean2MapV2(frist, enmod);
                            foreach (KeyValuePair<string, string> kvp in map)
                            {
                                ret = ret.Replace(kvp.Key, kvp.Value).Replace("++", "+").Replace("--", "-");
                            }
                            return ret;
                        }
                    }
                }
                else
                {
                    Console.WriteLine("字典错误：" + JsonConvert.SerializeObject(entry));
                }

            }
            return ret;
        }
    }
}
