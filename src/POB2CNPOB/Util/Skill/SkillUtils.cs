/*
 * Looks up skill gem records in the shared Form1.mSkillGems list by Chinese name, granted effect
 * id or English name. Each lookup is a linear, case-sensitive scan that returns the first match or
 * null. The English lookup first strips a quality prefix from the name, using Spgem and
 * SpgemQualityId as parallel lists. It then writes the matching quality id onto the shared record
 * it returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace POB2CNPOB.Util.Skill
{
    class SkillUtils
    {
        /**
         * 辅助宝石前缀（英文） Anomalous、Superior、Divergent、Phantasmal
         */
        public static List<string> Spgem = new List<string>() { "Superior ", "Anomalous ", "Divergent ", "Phantasmal "};
        /**
         * 辅助宝石前缀对应的品质ID
         */
        public static List<string> SpgemQualityId = new List<string>() { "Default", "Alternate1", "Alternate2", "Alternate3" };

        public static Util.Bean.DTO.SkillGem getSkillGemByCNName(string cnname)
        {
            foreach(var skillGem in Form1.mSkillGems)
            {
                if (skillGem.name.Equals(cnname))
                {
                    return skillGem;
                }
            }

            return null;
        }

        public static Util.Bean.DTO.SkillGem getSkillBySkillId(string skillId)
        {
            foreach (var skillGem in Form1.mSkillGems)
            {
                if (skillGem.grantedEffectId.Equals(skillId))
                {
                    return skillGem;
                }
            }

            return null;
        }

        public static Util.Bean.DTO.SkillGem getSkillByEnName(string enname)
        {
            // Default unless a prefix matches; Superior also maps to Default because both sit at
            // index 0.
            string qualityId = SpgemQualityId[0];
            for (int i = 0; i < Spgem.Count; i++)
            {
                var sp = Spgem[i];
                // Contains finds the prefix anywhere in the name, and the loop stops at the first
                // match in list order; the trailing space in each entry means the word must be
                // followed by a space.
                if (enname.Contains(sp))
                {
                    // For example "Divergent Foo" becomes "Foo" with quality id Alternate2;
                    // Replace removes every occurrence of the prefix.
                    enname = enname.Replace(sp,"");
                    qualityId = SpgemQualityId[i];
                    break;
                }
            }

            foreach (var skillGem in Form1.mSkillGems)
            {
                if (skillGem.en.Equals(enname))
                {
                    // This changes the record inside Form1.mSkillGems itself, so the quality id
                    // stays on it and every holder of that record sees it until a later English
                    // lookup of the same gem overwrites it.
                    skillGem.qualityId = qualityId;
                    return skillGem;
                }
            }
            return null;
        }
    }
}
