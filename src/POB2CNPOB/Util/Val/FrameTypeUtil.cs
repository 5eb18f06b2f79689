/*
 * Builds the POB rarity line from an item's frameType, whose constants 0–3 index the Chinese
 * rarity names.
 */
namespace POB2CNPOB.Util.Val
{
    /// <summary>
    /// 物品的 frameType 与 POB 稀有度行
    /// </summary>
    public class FrameTypeUtil
    {
        public const int FrameType_NORMAL = 0;
        public const int FrameType_MAGIC = 1;
        public const int FrameType_RARE = 2;
        public const int FrameType_UNIQUE = 3;

        private static string[] rarity = { "普通", "魔法", "稀有", "传奇" };

        public static string getPOBStr(int frameType)
        {
            // A frameType of 3 gives "稀 有 度: 传奇"; values outside 0–3 throw
            // IndexOutOfRangeException.
            return "稀 有 度: " + rarity[frameType];
        }
    }
}
