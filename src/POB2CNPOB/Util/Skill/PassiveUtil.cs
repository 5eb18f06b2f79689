/*
 * Turns a character's class, ascendancy and allocated passive node hashes into a passive-tree
 * link. getUrlByHash packs a seven-byte header and then two bytes per hash into one array,
 * truncating each value with intToByte. It then Base64-encodes the array with URL-safe
 * substitutions and appends the text to a fixed base address.
 */
using POB2CNPOB.Util.Bean.DTO;
using System;
using System.Collections.Generic;
using PoeCn2En.Bean;

namespace POB2CNPOB.Util.Skill
{
    public class PassiveUtil
    {
        /**
         * byte转int
         */
        public static int byteToInt(byte b)
        {
            // For a byte the mask leaves the value unchanged, so the result is always 0 to 255.
            return b & 0xFF;
        }

        /**
         * int转byte 多余被截断 高位byte
         */
        public static byte intToByte(int x)
        {
            // The cast keeps only the low eight bits, so 300 becomes 44 and 256 becomes 0.
            return (byte)x;
        }

        /**
         * 通过点亮节点的hash列表构造天赋地址
         * 
         * @param hashs
         * @return
         */
        public static string getUrlByHash(List<int> hashs, CharacterBean character)
        {
            string url = "";

            // 素材数据
            byte[] bs = new byte[hashs.Count * 2 + 7];
            bs[0] = 0x00;
            bs[1] = 0x00;
            bs[2] = 0x00;
            bs[3] = 0x04;
            bs[4] = intToByte(character.classId);
            // int.Parse throws if ascendancyClass is not a decimal integer string.
            bs[5] = intToByte(int.Parse(character.ascendancyClass));
            bs[6] = 0x01;

            int index = 7;
            if (hashs != null && hashs.Count > 0)
            {
                for (int i = 0; i < hashs.Count; i++)
                {
                    int total = hashs[i];
                    // Hash 1000 gives high byte 3 and low byte 232; values above 65535 lose their
                    // upper bits in intToByte.
                    int ch = total / 256;
                    int cl = total % 256;
                    bs[index++] = intToByte(ch);
                    bs[index++] = intToByte(cl);
                }
                // Replacing + and / with - and _ keeps the Base64 text usable in a path; the =
                // padding is kept.
                url = "http://poe.game.qq.com/passive-skill-tree/" + Convert.ToBase64String(bs).Replace("+", "-").Replace("/", "_");
            }
            // An empty list yields an empty string rather than a header-only link.
            return url;
        }
    }
}
