/*
 * Checks the translation and encoding rules directly. These cover mod lines between English and
 * Chinese with fixed values and with ranges, tag stripping, and whole-item translation. They also
 * cover gem lookup by English name with quality prefixes, the zlib format, the passive-tree link
 * bytes, form posts to Pastebin, and the messages for character API errors. Tests that need the
 * translation tables open a window first, because the form's load fills them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using AlvaTro.Helper;
using POB2CNPOB;
using POB2CNPOB.Util.Bean;
using POB2CNPOB.Util.Bean.DTO;
using POB2CNPOB.Util.Process;
using POB2CNPOB.Util.Skill;
using POB2CNPOB.Util.Tool;
using POB2CNPOB.Util.Val;
using PoeCn2En.Bean;
using Xunit;

namespace Tests
{
    /// <summary>The rules that the conversions rest on.</summary>
    public class RuleTests : AppTest
    {
        private static List<string> Mods()
        {
            // Joins the lines of the same four mod files whose total line count FormTests expects
            // in Form1.mMods.
            return new[] { "Passives.dl", "poe.dl", "poe2.dl", "diy.dl" }.SelectMany(File.ReadAllLines).ToList();
        }

        [Theory]
        [InlineData("+86 to maximum Energy Shield", "+86 最大能量护盾")]
        [InlineData("Adds 10 to 120 Lightning Damage to Spells", "法术附加 10 - 120 基础闪电伤害")]
        [InlineData("1.5% increased maximum Life", "最大生命提高 1.5%")]
        [InlineData("Cannot be Stunned", "无法被晕眩")]
        public void EnMod2CnSubstitutesValues(string en, string cn)
        {
            // The numbers in the English line are moved into the Chinese pattern, whose word order
            // can differ: "1.5% increased maximum Life" becomes "最大生命提高 1.5%".
            Assert.Equal(cn, ModUtil.EnMod2Cn(en, Mods(), true));
        }

        [Fact]
        public void EnMod2CnFallsBackToSourceOrEmpty()
        {
            Assert.Equal("Unknown mod 5", ModUtil.EnMod2Cn("Unknown mod 5", Mods(), true));
            // The last argument decides what an unknown mod gives: the source line when true, an
            // empty string when false.
            Assert.Equal("", ModUtil.EnMod2Cn("Unknown mod 5", Mods(), false));
        }

        [Fact]
        public void CnMod2EnReadsAnEntryWithPlusBackslashDot()
        {
            List<string> dic = new List<string> { @"[[{""type"":0,""SourString"":""#% increased maximum Life"",""regexString"":""\\d+\.\\d+% increased maximum Life"",""formatString"":""{0}% increased maximum Life""}],"
                + @"[{""type"":0,""SourString"":""最大生命提高 #%"",""regexString"":""最大生命提高 \\d+(?:\\.\\d+)?%"",""formatString"":""最大生命提高 {0}%""}]]" };
            // The Chinese pattern accepts 1.5, and that value must reach the {0} of the English
            // formatString unchanged.
            Assert.Equal("1.5% increased maximum Life", ModUtil.CnMod2En("最大生命提高 1.5%", dic));
        }

        [Fact]
        public void FormPostKeepsEveryCharacter()
        {
            string code = "国服 a&b=c+d";
            HttpWebResponse response = HttpHelper.CreatePostHttpResponse(AppFixture.Url + "/api/api_post.php", new Dictionary<string, string> { { "api_paste_code", code } }, 10000, "", null);
            Assert.Equal(code, PastebinUtil.url2Code(HttpHelper.GetResponseString(response)));
        }

        [Theory]
        [InlineData("+(80-100) to maximum Energy Shield", "+(80-100) 最大能量护盾")]
        [InlineData("Adds (8-10) to (100-120) Lightning Damage to Spells", "法术附加 (8-10) - (100-120) 基础闪电伤害")]
        [InlineData("Adds (8-10 to maximum Energy Shield", "Adds (8-10 to maximum Energy Shield")]
        public void EnMod2CnRangeKeepsRanges(string en, string cn)
        {
            // Parenthesised ranges stay as written while the text around them is translated. The
            // third line, with an unclosed bracket, comes back unchanged.
            Assert.Equal(cn, ModUtil.EnMod2CnRange(en, Mods(), true));
        }

        [Theory]
        [InlineData("{variant:1,2}{range:0.5}+(10-20) to Strength", "+(10-20) to Strength")]
        [InlineData("{tags:life}+50 to maximum Life", "+50 to maximum Life")]
        [InlineData("+50 to maximum Life", "+50 to maximum Life")]
        [InlineData("{crafted}{variant:1}+50 to maximum Life", "+50 to maximum Life")]
        public void RemoveVariantStripsTags(string line, string expected)
        {
            // Every leading {…} tag is removed, {crafted} included; a line without tags is kept as
            // it is.
            Assert.Equal(expected, StringUtil.removeVariant(line));
        }

        [Theory]
        [InlineData("Rarity: UNIQUE\nCall of the Brotherhood\nTwo-Stone Ring\n+24 to Intelligence", "稀 有 度: 传奇\n兄弟会之召\n双玉戒指\n+24 智慧")]
        [InlineData("Rarity: RARE\nGhoul Eye\nOpal Ring\nItem Level: 100\n{range:0.5}+(30-40)% to Fire Resistance", "稀 有 度: 稀有\nGhoul Eye\n猫眼石戒指\n物品等级: 100\n{range:0.5}+(30-40)% 火焰抗性")]
        [InlineData("Rarity: MAGIC\nChemist's Basalt Flask of Warding\nQuality: 20", "稀 有 度: 魔法\n玄武岩药剂\n品质: 20")]
        [InlineData("Rarity: NORMAL\nSorcerer Gloves\n{crafted}+29 to Dexterity", "稀 有 度: 普通\n术士手套\n{crafted}+29 敏捷")]
        public void XmlItem2CNTranslatesEachRarity(string item, string expected)
        {
            Open();
            // Only the rarity line and known names and mods change. A rare item keeps its own
            // name, a magic flask is cut to its translated base, and {range} and {crafted} tags
            // stay.
            Assert.Equal(expected, XmlItemUtil.xmlItem2CN(item));
        }

        [Fact]
        public void GetSkillByEnNameStripsTheQualityPrefix()
        {
            Open();
            SkillGem gem = SkillUtils.getSkillByEnName("Phantasmal Orb of Storms");
            Assert.Equal("风暴之球", gem.name);
            // The Phantasmal prefix is stripped to find the gem and sets its qualityId to
            // Alternate3. A plain name gives Default, and an unknown one gives null.
            Assert.Equal("Alternate3", gem.qualityId);
            Assert.Equal("Default", SkillUtils.getSkillByEnName("Orb of Storms").qualityId);
            Assert.Null(SkillUtils.getSkillByEnName("No Such Gem"));
        }

        [Fact]
        public void ZLibRoundTripsAndSpeaksRealZlib()
        {
            byte[] real = Convert.FromBase64String("eJwLSCzJ8E9zKs3MScnMSwcAJ9IFcQ==");
            Assert.Equal("PathOfBuilding", Encoding.UTF8.GetString(ZLibUtil.deCompressBytes(real)));
            byte[] written = ZLibUtil.enCompressBytes(Encoding.UTF8.GetBytes("PathOfBuilding"));
            Assert.Equal(0x78, written[0]);
            // The output starts with the zlib header byte 0x78 and ends with the same 4-byte
            // Adler-32 checksum as the reference, since both compress the same text.
            Assert.Equal(real.Skip(real.Length - 4), written.Skip(written.Length - 4));
            Assert.Equal("PathOfBuilding", Encoding.UTF8.GetString(ZLibUtil.deCompressBytes(written)));
        }

        [Fact]
        public void UrlByHashWritesHeaderAndBigEndianHashes()
        {
            CharacterBean character = new CharacterBean { classId = 5, ascendancyClass = "1" };
            string url = PassiveUtil.getUrlByHash(new List<int> { 26725, 300 }, character);
            byte[] bytes = Convert.FromBase64String(url.Substring(url.LastIndexOf('/') + 1).Replace("-", "+").Replace("_", "/"));
            // After four header bytes come classId 5, ascendancy 1 and one more byte. Each hash
            // then follows in two big-endian bytes: 26725 is 104,101 (104×256+101) and 300 is
            // 1,44.
            Assert.Equal(new byte[] { 0, 0, 0, 4, 5, 1, 1, 104, 101, 1, 44 }, bytes);
            // An empty hash list gives an empty string rather than a link.
            Assert.Equal("", PassiveUtil.getUrlByHash(new List<int>(), character));
        }

        [Theory]
        [InlineData(1, "获取数据失败，请检查论坛名是否正确")]
        [InlineData(6, "该玩家隐藏了角色信息")]
        [InlineData(8, "无权限访问")]
        [InlineData(2, "未知错误，请检查论坛名是否正确")]
        public void EquipmentErrorCodesGetTheirMessages(int code, string message)
        {
            HttpListener server = new HttpListener();
            string url = "http://127.0.0.1:" + AppFixture.FreePort();
            server.Prefixes.Add(url + "/");
            server.Start();
            // A one-off server answers every request with an API error carrying the given code.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext c = server.GetContext();
                        byte[] body = Encoding.UTF8.GetBytes("{\"error\":{\"code\":" + code + ",\"message\":\"x\"}}");
                        c.Response.OutputStream.Write(body, 0, body.Length);
                        c.Response.Close();
                    }
                }
                catch (HttpListenerException) { }
            }) { IsBackground = true }.Start();
            string saved = VerConfig.url_poe;
            VerConfig.url_poe = url;
            Form1 f = new Form1();
            VerConfig.url_poe = saved;
            string got = null;
            // The call runs directly on the test thread and reports through the callback, which
            // must say it failed.
            f.getEquipmentThread(new EquipmentThreadParameter { account = "a", character = "c", cbd = (ok, m, d) => { Assert.False(ok); got = m; } });
            server.Close();
            Assert.Equal(message, got);
        }

        [Fact]
        public void UnknownAccountIsReportedAsAFailure()
        {
            bool? ok = null;
            string message = null;
            HttpProcess.getCharacters(new GetCharactersBean { account = "NoSuchAccount", cbd = (o, m, d) => { ok = o; message = m; } });
            // ok is nullable, so this check also fails if the callback never ran.
            Assert.False(ok);
            Assert.StartsWith("获取失败", message);
        }
    }
}
