/*
 * Plain record of string fields describing one gem entry.
 */
namespace POB2CNPOB.Util.Bean.DTO
{
    public class SkillGem
    {
        public string id;
        public string name;
        public string grantedEffectId;
        public string en;
        public string qualityId;
    }
}
