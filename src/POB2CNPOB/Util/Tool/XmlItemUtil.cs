using POB2CNPOB.Util.Process;
using System;
using System.Linq;

namespace POB2CNPOB.Util.Tool
{
    public class XmlItemUtil
    {
        public static string xmlItem2CN(string xmlitem)
        {
            // Lines are read from the untouched xmlitem while every replacement is applied to
            // cn_item, so each lookup sees the English text even after earlier lines were
            // translated.
            string cn_item = xmlitem;
            if (xmlitem.Contains("Rarity: UNIQUE"))
            {
                cn_item = cn_item.Replace("Rarity: UNIQUE", Util.Val.FrameTypeUtil.getPOBStr(Util.Val.FrameTypeUtil.FrameType_UNIQUE));
                // Indexes 1 and 2 are used as the name and base lines. The raw line, which keeps
                // any trailing '\r' left by the split, is the Replace target, and the trimmed copy
                // is the lookup key.
                var englines = xmlitem.Split('\n'); //分行
                if (englines != null && englines.Length > 0)
                {
                    if (englines.Length > 1)
                    { 
                        //uniq名称行
                        cn_item = cn_item.Replace(englines[1], ModUtil.en2cnEq(englines[1].Trim(), Form1.mUnique));
                    }
                    if (englines.Length > 2)
                    {
                        //uniq物品基底行
                        cn_item = cn_item.Replace(englines[2], ModUtil.en2cnEq(englines[2].Trim(), Form1.mItems));
                    }

                }

            }
            else if (xmlitem.Contains("Rarity: RARE"))
            {
                // A rare item's own name line is not translated; only its base line at index 2 is.
                cn_item = cn_item.Replace("Rarity: RARE", Util.Val.FrameTypeUtil.getPOBStr(Util.Val.FrameTypeUtil.FrameType_RARE));
                var englines = xmlitem.Split('\n'); //分行
                if (englines != null && englines.Length > 0)
                {
                    if (englines.Length > 2)
                    {
                        //rare物品基底行
                        cn_item = cn_item.Replace(englines[2], ModUtil.en2cnEq(englines[2].Trim(), Form1.mItems));
                    }

                }

            }
            else if (xmlitem.Contains("Rarity: MAGIC"))
            {
                cn_item = cn_item.Replace("Rarity: MAGIC", Util.Val.FrameTypeUtil.getPOBStr(Util.Val.FrameTypeUtil.FrameType_MAGIC));
                var englines = xmlitem.Split('\n'); //分行
                if (englines != null && englines.Length > 0)
                {
                    //magic物品基底行
                    if (englines.Length > 1)
                    {
                        // The whole magic line is passed to the contained-base lookup. A result
                        // equal to the trimmed input is treated as a failed lookup: it is logged
                        // and the line stays English.
                        var rsitem = ModUtil.en2cnContainItem(englines[1].Trim(), Form1.mItems,true);
                        if(rsitem.Equals(englines[1].Trim()))
                        {
                            Console.WriteLine("物品基底查找错误："+ rsitem);
                            
                        }
                        else
                        {
                            cn_item = cn_item.Replace(englines[1], rsitem);
                        }
                    }

                }
            }
            else if (xmlitem.Contains("Rarity: NORMAL"))
            {
                cn_item = cn_item.Replace("Rarity: NORMAL", Util.Val.FrameTypeUtil.getPOBStr(Util.Val.FrameTypeUtil.FrameType_NORMAL));
                var englines = xmlitem.Split('\n'); //分行
                if (englines != null && englines.Length > 0)
                {
                    if (englines.Length > 1)
                    {
                        //normal物品基底行
                        cn_item = cn_item.Replace(englines[1], ModUtil.en2cnEq(englines[1].Trim() , Form1.mItems));
                    }
                }
            }

            
            // This second pass covers every line of the original text, header and name lines
            // included.
            var lines = xmlitem.Split('\n'); //分行
            if (lines != null && lines.Length > 0)
            {
                for (int i = 0; i < lines.Length; i++)
                {

                    string afterline = lines[i];

                    // Brace and parenthesis forms of each marker are removed before lookup so the
                    // mod text can match dictionary entries. Since the stripped text is what gets
                    // replaced, a marker such as "{crafted}" stays in cn_item in front of the
                    // translated mod.
                    if (afterline.Contains("{crafted}") || afterline.Contains("(crafted)"))
                    {
                        afterline = afterline.Replace("{crafted}", "").Replace("(crafted)", "");
                    }
                    if (afterline.Contains("{fractured}") || afterline.Contains("(fractured)"))
                    {
                        afterline = afterline.Replace("{fractured}", "").Replace("(fractured)", "");
                    }
                    if (afterline.Contains("{custom}") || afterline.Contains("(custom)"))
                    {
                        afterline = afterline.Replace("{custom}", "").Replace("(custom)", "");
                    }

                    // Lines with a {range:..} tag go through EnMod2CnRange and the rest through
                    // EnMod2Cn. removeVariant runs in both paths, so {variant:..} and {tags:..}
                    // prefixes are dropped either way.
                    if (afterline.Contains("{range:") && afterline.Contains("}"))
                    {
                        afterline = StringUtil.removeVariant(afterline);

                        string zhstr = "";
                        // Only the text after this prefix is translated as a mod, and a fixed
                        // Chinese prefix is put in front of the result.
                        if (afterline.Trim().Contains("Added Small Passive Skills grant: "))
                        {
                            string enPassive = afterline.Trim();
                            enPassive = enPassive.Substring(enPassive.IndexOf("Added Small Passive Skills grant: ") + "Added Small Passive Skills grant: ".Length);
                            zhstr = zhstr + "增加的小天赋获得："
                                    + ModUtil.EnMod2CnRange(enPassive, Form1.mMods, true);
                        }
                        else
                        {
                            zhstr = ModUtil.EnMod2CnRange(afterline.Trim(), Form1.mMods, true);
                        }

                        // A null or blank translation leaves the text in cn_item untouched.
                        if ((zhstr != null) && (zhstr.Trim().Length > 0))
                        {
                            // Replace changes every occurrence of the stripped text in cn_item,
                            // not only this line's, and any tag prefix cut off by removeVariant
                            // remains before it.
                            cn_item = cn_item.Replace(afterline.Trim(), zhstr);
                        }

                    }
                    else
                    {

                        // Lines without a range tag still pass through removeVariant, so a leading
                        // {variant:..} or {tags:..} is cut before the lookup.
                        afterline = StringUtil.removeVariant(afterline);

                        string zhstr = "";
                        if (afterline.Trim().Contains("Added Small Passive Skills grant: "))
                        {
                            string enPassive = afterline.Trim();
                            enPassive = enPassive.Substring(enPassive.IndexOf("Added Small Passive Skills grant: ") + "Added Small Passive Skills grant: ".Length);
                            zhstr = zhstr + "增加的小天赋获得："
                                    + ModUtil.EnMod2Cn(enPassive, Form1.mMods, true);
                        }
                        else
                        {
                            zhstr = ModUtil.EnMod2Cn(afterline.Trim(), Form1.mMods, true);
                        }
                        if ((zhstr != null) && (zhstr.Trim().Length > 0))
                        {
                            cn_item = cn_item.Replace(afterline.Trim(), zhstr);
                        }
                    }

                    // This runs after the mod lookup on the same stripped text. The label
                    // "Catalyst: " stays in English and only the name after it is mapped, so an
                    // unknown name is written back unchanged.
                    if(afterline.Contains("Catalyst: "))
                    {
                        var en = afterline.Substring(afterline.IndexOf("Catalyst: ") + "Catalyst: ".Length);
                        cn_item = cn_item.Replace(afterline.Trim(), "Catalyst: " + QualityUtils.catalystTry2CN(en));
                    }

                }
            }

            // The label replacements run over the whole text after all line translations, so they
            // also hit these phrases anywhere they remain in untranslated mod text.
            cn_item = cn_item.Replace("Item Level: ", "物品等级: ");
            cn_item = cn_item.Replace("Quality: ", "品质: ");
            cn_item = cn_item.Replace("LevelReq: ", "等级需求: ");
            cn_item = cn_item.Replace("Implicits: ", "固定基底词缀: ");
            cn_item = cn_item.Replace("Warlord Item", "督军物品");
            cn_item = cn_item.Replace("Crusader Item", "圣战者物品");
            cn_item = cn_item.Replace("Hunter Item", "狩猎者物品");
            cn_item = cn_item.Replace("Redeemer Item", "救赎者物品");
            cn_item = cn_item.Replace("Shaper Item", "塑界之物");
            cn_item = cn_item.Replace("Elder Item", "裂界之物");

            // Each radius value is matched together with its label, so "Radius: Large" becomes a
            // single Chinese label-value pair, while other values keep the English word.
            cn_item = cn_item.Replace("Radius: Large", "范围: 大").Replace("Radius: Medium", "范围: 中").Replace("Radius: Small", "范围: 小");
            cn_item = cn_item.Replace("Limited to: ", "仅限: ");

            return cn_item;
        }
    }
}
