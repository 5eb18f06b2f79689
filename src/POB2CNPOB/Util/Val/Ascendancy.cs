/*
 * Turns English class and ascendancy names into Chinese base-class names. An ascendancy is first
 * mapped to its base class, then the base class to its Chinese name. Any name not found passes
 * through unchanged.
 */
using System.Collections.Generic;

namespace POB2CNPOB.Util.Val
{
    /// <summary>
    /// 职业与升华的中文名
    /// </summary>
    public class Ascendancy
    {
        /// <summary>
        /// Keys are English base-class names and are matched case-sensitively.
        /// </summary>
        private static Dictionary<string, string> classMap = new Dictionary<string, string>
        {
            {"Marauder","野蛮人" },
            {"Ranger","游侠" },
            {"Witch","女巫" },
            {"Duelist","决斗者" },
            {"Templar","圣堂武僧" },
            {"Shadow","暗影刺客" },
            {"Scion","贵族" }
        };
        //升华 -> 基础职业
        private static Dictionary<string, string> ascendancyMap = new Dictionary<string, string>
        {
            {"Juggernaut","Marauder" }, {"Berserker","Marauder" }, {"Chieftain","Marauder" },
            {"Raider","Ranger" }, {"Deadeye","Ranger" }, {"Pathfinder","Ranger" },
            {"Occultist","Witch" }, {"Elementalist","Witch" }, {"Necromancer","Witch" },
            {"Slayer","Duelist" }, {"Gladiator","Duelist" }, {"Champion","Duelist" },
            {"Inquisitor","Templar" }, {"Hierophant","Templar" }, {"Guardian","Templar" },
            {"Assassin","Shadow" }, {"Trickster","Shadow" }, {"Saboteur","Shadow" },
            {"Ascendant","Scion" }
        };

        /// <summary>
        /// 基础职业英文名转中文，未知的原样返回
        /// </summary>
        public static string ClassNameEn2CN(string className)
        {
            return classMap.ContainsKey(className) ? classMap[className] : className;
        }

        /// <summary>
        /// 升华或基础职业英文名转基础职业中文名，未知的原样返回
        /// </summary>
        public static string getNamebyAscendancy(string className)
        {
            // For example, "Inquisitor" becomes "Templar" and then "圣堂武僧". "Templar" is not a key
            // in ascendancyMap, so it goes straight to the second lookup. "Foo" comes back as
            // "Foo".
            return ClassNameEn2CN(ascendancyMap.ContainsKey(className) ? ascendancyMap[className] : className);
        }
    }
}
