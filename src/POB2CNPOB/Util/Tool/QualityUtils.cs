/*
 * Maps English catalyst names and quality-type labels from item text to Chinese names through two
 * static tables. Each table has a lookup method that returns the input unchanged when no exact key
 * exists. The item translator below passes the text after "Catalyst: " to the catalyst lookup.
 */
using System.Collections.Generic;

namespace POB2CNPOB.Util.Tool
{
    public class QualityUtils
    {
        //出现时机：附魔前
        public static Dictionary<string, string> catalystmap = new Dictionary<string, string>
        {
            {"Abrasive","研磨催化剂" },
            {"Turbulent","猛烈催化剂" },
            {"Imbued","灌注催化剂" },
            {"Tempering","回火催化剂" },
            {"Fertile","丰沃催化剂" },
            {"Prismatic","棱光催化剂"},
            {"Intrinsic","内在催化剂"}
        };
        //出现时机:附魔前
        public static Dictionary<string, string> qmap = new Dictionary<string, string>
        {
            {"Quality (Elemental Damage)","品质（元素攻击词缀）" },
            {"Quality (Life and Mana Modifiers)","品质（生命和魔力词缀）" },
            {"Quality (Attack Modifiers)","品质（攻击词缀）" },
            {"Quality (Caster Modifiers)","品质（施法词缀）" },
            {"Quality (Attribute Modifiers)","品质（属性词缀）" },
            {"Quality (Resistance Modifiers)","品质（抗性词缀）" },
            {"Quality (Defense Modifiers)","品质（防御词缀）" }
        };

        /// <summary>
        /// The key match is exact and case-sensitive, so "abrasive" or a name with trailing spaces
        /// comes back as given and can be written back into the text unchanged.
        /// </summary>
        public static string catalystTry2CN(string v)
        {
            if(catalystmap.ContainsKey(v))
            {
                return catalystmap[v];
            }
            else
            {
                return v;
            }
        }
        /// <summary>
        /// This follows the same fallback rule for quality labels: "Quality (Attack Modifiers)" is
        /// replaced, and any label not spelled exactly as a key is returned as given.
        /// </summary>
        public static string try2CN(string v)
        {
            if (qmap.ContainsKey(v))
            {
                return qmap[v];
            }
            else
            {
                return v;
            }
        }
    }
}
