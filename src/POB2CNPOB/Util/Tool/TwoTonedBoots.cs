/*
 * Holds three Chinese item-name constants that share a base name and differ by their parenthesized
 * suffix.
 */
namespace POB2CNPOB.Util.Tool
{
    public class TwoTonedBoots
    {
        public const string CN_EveES = "异色鞋 (冰闪)";
        public const string CN_ArmES = "异色鞋 (火闪)";
        public const string CN_ArmEve = "异色鞋 (火冰)";
    }
}
