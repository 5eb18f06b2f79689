using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using POB2CNPOB;
using POB2CNPOB.Util.Val;
using Xunit;

namespace Tests
{
    /// <summary>The window's jobs, against the stand-in of stubs/server.</summary>
    public class FormTests : AppTest
    {
        // An English build as a pasted code carries it: class, gems (one with a quality prefix), a unique.
        const string Build = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><PathOfBuilding><Build className=\"Templar\" ascendClassName=\"Inquisitor\"/>"
            + "<Skills><Skill slot=\"Weapon 1\"><Gem nameSpec=\"Orb of Storms\"/><Gem nameSpec=\"Anomalous Increased Critical Strikes\"/></Skill></Skills>"
            + "<Items><Item id=\"1\">\nRarity: UNIQUE\nEye of Chayula\nOnyx Amulet\nImplicits: 1\n+16 to all Attributes\nCannot be Stunned\n</Item></Items></PathOfBuilding>";

        private void ClickLabel(string name)
        {
            // Label has no PerformClick, so its protected OnClick is called through reflection to
            // raise the Click event.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Get<Label>(name), new object[] { EventArgs.Empty });
        }

        private static string Paste(string link)
        {
            return new WebClient().DownloadString(AppFixture.Url + "/raw/" + link.Replace("?pob=cn", "").Split('/').Last());
        }

        private void AssertConvertedPastedBuild(string code)
        {
            XmlDocument doc = Decode(code);
            Assert.Equal("圣堂武僧", doc.SelectSingleNode("//Build/@className").Value);
            Assert.Equal(new[] { "风暴之球", "增加暴击率（辅）" }, doc.SelectNodes("//Gem/@nameSpec").Cast<XmlNode>().Select(n => n.Value));
            // The Rarity line becomes "稀 有 度: 传奇", the unique's name and base are translated,
            // "Implicits" becomes "固定基底词缀", and both mods are translated. The Anomalous prefix is
            // dropped from the support gem.
            Assert.Equal("稀 有 度: 传奇\n夏乌拉之眼\n玛瑙护身符\n固定基底词缀: 1\n+16 全属性\n无法被晕眩", doc.SelectSingleNode("//Item").InnerText.Trim());
        }

        [Fact]
        public void StartReadsEveryDataFileAndShowsTheCodePanel()
        {
            Open();
            Assert.Equal("国际服BD转国服POB " + VerConfig.ver, form.Text);
            Func<string, int> lines = f => File.ReadAllLines(f).Length;
            // Every line of the four mod files must become exactly one entry, so a skipped or
            // merged line changes the count.
            Assert.Equal(lines("Passives.dl") + lines("poe.dl") + lines("poe2.dl") + lines("diy.dl"), Form1.mMods.Count);
            Assert.Equal(lines("item.dl") + lines("flask.dl"), Form1.mItems.Count);
            Assert.Contains(File.ReadAllLines("unique.dl").Last(), Form1.mUnique);
            Assert.Contains(Form1.mSkillGems, g => g.en == "Orb of Storms" && g.name == "风暴之球");
            Assert.True(Get<GroupBox>("pobGroupBox").Visible);
            Assert.False(Get<GroupBox>("accountGroupBox").Visible);
        }

        [Fact]
        public void TabsSwitchPanels()
        {
            Open();
            ClickLabel("tabBtn1");
            Assert.True(Get<GroupBox>("accountGroupBox").Visible);
            Assert.False(Get<GroupBox>("pobGroupBox").Visible);
            ClickLabel("tabBtn2");
            Assert.True(Get<GroupBox>("pobGroupBox").Visible);
            Assert.False(Get<GroupBox>("accountGroupBox").Visible);
        }

        [Fact]
        public void PastedCodeIsConvertedSavedAndShared()
        {
            // Recorded before the window opens, so the saved build can be told apart from older
            // files.
            DateTime start = DateTime.Now;
            Open();
            Get<TextBox>("pobCodeTextBox").Text = Encode(Build);
            Click("goButton2");
            // The conversion is not finished when the click returns, so the test pumps messages
            // until the share link appears.
            WaitFor(() => Get<TextBox>("UrlText1").Text.Length > 0);
            string code = Get<TextBox>("CodeText1").Text;
            AssertConvertedPastedBuild(code);
            Assert.Contains("夏乌拉之眼", SavedBuild(start));
            string link = Get<TextBox>("UrlText1").Text;
            Assert.EndsWith("?pob=cn", link);
            // The paste behind the link must hold the converted code, not the English one that was
            // pasted in.
            Assert.Equal(code, Paste(link));
        }

        [Fact]
        public void PastebinLinkIsReadAndConverted()
        {
            string code = Encode(Build);
            string link = new WebClient().UploadString(AppFixture.Url + "/api/api_post.php", "api_paste_code=" + Uri.EscapeDataString(code));
            Open();
            Get<TextBox>("pobLinkTextBox").Text = link;
            Click("goButton2");
            WaitFor(() => Get<TextBox>("UrlText1").Text.Length > 0);
            // A link in the link box first fills the code box with the fetched code and then
            // converts it.
            Assert.Equal(code, Get<TextBox>("pobCodeTextBox").Text);
            AssertConvertedPastedBuild(Get<TextBox>("CodeText1").Text);
        }

        [Fact]
        public void ConvertedLinkIsLeftAlone()
        {
            Open();
            Get<TextBox>("pobLinkTextBox").Text = AppFixture.Url + "/p1?pob=cn";
            Click("goButton2");
            // There is no WaitFor here: this case is reported during the click itself, and nothing
            // is converted.
            Assert.Contains("国服的分享链接，无需转换", Get<TextBox>("logTextBox1").Text);
            Assert.Equal("", Get<TextBox>("CodeText1").Text);
        }

        [Fact]
        public void CopyButtonsPutTextOnTheClipboard()
        {
            Open();
            Get<TextBox>("CodeText1").Text = "code-text";
            Click("CopyCodeBtn1");
            Assert.Equal("code-text", Clipboard.GetText());
            // After copying, each copy button's text changes to "复制成功".
            Assert.Equal("复制成功", Get<Button>("CopyCodeBtn1").Text);
            Get<TextBox>("UrlText1").Text = "http://link";
            Click("CopyUrlBtn1");
            Assert.Equal("http://link", Clipboard.GetText());
            Assert.Equal("复制成功", Get<Button>("CopyUrlBtn1").Text);
        }

        private void FetchDemoAccount()
        {
            Open();
            ClickLabel("tabBtn1");
            Get<TextBox>("accountNameTextBox").Text = "DemoAccount";
            Click("getAccountButton");
            // Characters appear only once the background fetch reports back.
            WaitFor(() => Get<ComboBox>("characterComboBox").Items.Count > 0);
        }

        private string[] Characters()
        {
            ComboBox box = Get<ComboBox>("characterComboBox");
            return box.Items.Cast<object>().Select(box.GetItemText).ToArray();
        }

        [Fact]
        public void FetchCharactersFillsLeaguesAndCharacters()
        {
            Open();
            // With an empty account name the click does nothing and leaves the log empty.
            Click("getAccountButton");
            Assert.Equal("", Get<TextBox>("logTextBox1").Text);
            // Disposing here and then opening a new window in FetchDemoAccount replaces form;
            // Dispose later closes the new one.
            form.Dispose();
            FetchDemoAccount();
            // "所有联盟" comes first and lists every character; the leagues follow it.
            Assert.Equal(new[] { "所有联盟", "Standard", "Hardcore" }, Get<ComboBox>("leagueComboBox").Items.Cast<string>());
            Assert.Equal(new[] { "DemoInquisitor", "DemoJuggernaut", "DemoWitch" }, Characters());
        }

        [Fact]
        public void ChoosingALeagueListsItsCharacters()
        {
            FetchDemoAccount();
            // Index 1 is Standard and index 2 is Hardcore, from the order checked above.
            Get<ComboBox>("leagueComboBox").SelectedIndex = 1;
            Assert.Equal(new[] { "DemoInquisitor", "DemoWitch" }, Characters());
            Get<ComboBox>("leagueComboBox").SelectedIndex = 2;
            Assert.Equal(new[] { "DemoJuggernaut" }, Characters());
        }

        [Fact]
        public void ImportedCharacterIsConvertedSavedAndShared()
        {
            DateTime start = DateTime.Now;
            FetchDemoAccount();
            // Converts the character selected by default, DemoInquisitor, as the saved-file check
            // below confirms.
            Click("goButton");
            WaitFor(() => Get<TextBox>("UrlText1").Text.Length > 0);
            XmlDocument doc = Decode(Get<TextBox>("CodeText1").Text);
            Func<string, string> at = x => doc.SelectSingleNode(x).Value;
            Assert.Equal("圣堂武僧", at("//Build/@className"));
            Assert.Equal("Inquisitor", at("//Build/@ascendClassName"));
            Assert.Equal("Weapon 1", at("//Skill[1]/@slot"));
            // Gem levels and qualities are carried over from the account data, for example the
            // support gem at level 18 and quality 5.
            Assert.Equal("风暴之球|20|20 增加暴击率（辅）|18|5", string.Join(" ", doc.SelectNodes("//Skill[1]/Gem").Cast<XmlElement>()
                .Select(g => g.GetAttribute("nameSpec") + "|" + g.GetAttribute("level") + "|" + g.GetAttribute("quality"))));

            string[] items = doc.SelectNodes("//Items/Item").Cast<XmlNode>().Select(n => n.InnerText).ToArray();
            Assert.Equal(16, items.Length); // 13 worn items (not the one in MainInventory), the belt's abyss jewel after the belt, 2 tree jewels
            // Imported items use \r\n lines and start with an empty line. A rare item keeps its
            // English name while its base is translated, and {crafted} stays on its mod.
            Assert.StartsWith("\r\n稀 有 度: 稀有\r\nCarrion Spell\r\n乳白之杖\r\n工艺: false\r\n品质: 20\r\n等级需求: 70\r\n固定基底词缀: 1\r\n法术伤害提高 42%\r\n法术附加 10 - 120 基础闪电伤害\r\n+40% 冰霜抗性\r\n{crafted}+25 最大魔力\r\n塑界之器", items[0]);
            Assert.StartsWith("\r\n稀 有 度: 普通\r\n泰坦灵盾\r\n泰坦灵盾\r\n", items[1]);
            Assert.StartsWith("\r\n稀 有 度: 魔法\r\n乳白之杖\r\n工艺: false", items[2]);
            // "Corrupted" is left in English at the end of the item.
            Assert.EndsWith("+87 最大生命\r\nCorrupted", items[3]);
            Assert.Contains("{crafted}风暴烙印的伤害提高 40%\r\n{fractured}+42 最大能量护盾\r\n能量护盾提高 175%\r\n+11% 火焰抗性\r\n圣战者物品", items[4]);
            Assert.Contains("Dread Spark\r\n异色鞋 (火闪)\r\n", items[5]);
            // The crafted line "Allocates Whispers of Doom" stays in English under its {crafted}
            // tag.
            Assert.Contains("夏乌拉之眼\r\n玛瑙护身符\r\n工艺: false\r\n品质说明: 品质（属性词缀）\r\n品质: 20\r\n固定基底词缀: 1\r\n+16 全属性\r\n{crafted}Allocates Whispers of Doom\r\n无法被晕眩", items[7]);
            Assert.Contains("阿兹里的承诺\r\n紫晶药剂", items[13]);
            Assert.Contains("守望之眼\r\n三相珠宝", items[15]);
            // The belt's abyss jewel sits right after the belt, at index 11, yet gets itemId 16,
            // after the tree jewels 14 and 15. Unlike the worn items, its text has no leading
            // empty line.
            Assert.Equal("稀 有 度: 稀有\r\nAncient Oculus\r\n锐利之凝珠宝\r\n工艺: false\r\n等级需求: 32\r\n固定基底词缀: 0\r\n+33 最大能量护盾\r\n+9% 所有元素抗性\r\n", items[11]);

            Func<string, string> slots = x => string.Join(" ", doc.SelectNodes(x).Cast<XmlElement>().Select(s => s.GetAttribute("name") + "=" + s.GetAttribute("itemId")));
            Assert.Equal("Weapon 1=1 Weapon 2=2 Body Armour=4 Helmet=5 Boots=6 Gloves=7 Amulet=8 Ring 1=9 Ring 2=10 Belt=11 Flask 1=12 Flask 2=13", slots("//Items/Slot"));
            // The item set adds the abyssal socket and the swap weapon, which Items/Slot leaves
            // out.
            Assert.Equal("Belt Abyssal Socket 1=16 Weapon 1=1 Weapon 2=2 Weapon 1 Swap=3 Body Armour=4 Helmet=5 Boots=6 Gloves=7 Amulet=8 Ring 1=9 Ring 2=10 Belt=11 Flask 1=12 Flask 2=13", slots("//ItemSet/Slot"));
            Assert.Equal("true", at("//Items/Slot[@name='Flask 2']/@active"));
            // Tree sockets map passive node ids to the two tree jewels.
            Assert.Equal("26725=14 36634=15", string.Join(" ", doc.SelectNodes("//Sockets/Socket").Cast<XmlElement>().Select(s => s.GetAttribute("nodeId") + "=" + s.GetAttribute("itemId"))));
            // The passive tree link uses the poe.game.qq.com host.
            Assert.Equal("http://poe.game.qq.com/passive-skill-tree/AAAABAUBAWhljxrv6w==", doc.SelectSingleNode("//Spec/URL").InnerText);
            Assert.Contains("DemoInquisitor", SavedBuild(start));
            Assert.EndsWith("?pob=cn", Get<TextBox>("UrlText1").Text);
        }
    }
}
