/*
 * Drives a real Form1 through its controls, so the expected strings follow the analysis of the
 * installed MeCab dictionary. xUnit builds a new instance for each test, giving every test a fresh
 * shown form that is disposed afterwards. The helpers set the editor text, the list selection and
 * the check boxes, click a button and read the editor back. The save tests call TextOpe directly
 * on a temp file.
 */
namespace LoonyEditor.Tests
{
    using System;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using Xunit;

    public class Form1Tests : IDisposable
    {
        private readonly Form1 form = new Form1();

        public Form1Tests()
        {
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        private T find<T>(string name) where T : Control
        {
            // Searches child controls recursively and takes the first match; an unknown name
            // throws IndexOutOfRangeException.
            return (T)form.Controls.Find(name, true)[0];
        }

        // Puts the text into the editor, picks the selection and clicks the button; returns
        // what the editor shows afterwards, with line ends as "\n".
        private string run(string button, string text, int selection = 0, bool a = false, bool b = false)
        {
            find<TextBox>("textBox1").Text = text;
            // Indexes follow the comboBox2 items: 0 is 全て, 1 is 名詞, 7 is 動詞.
            find<ComboBox>("comboBox2").SelectedIndex = selection;
            find<CheckBox>("checkBox1").Checked = a;
            find<CheckBox>("checkBox2").Checked = b;
            find<Button>(button).PerformClick();
            return find<TextBox>("textBox1").Text.Replace("\r\n", "\n");
        }

        private string extract(string text, int selection = 0, bool a = false, bool b = false)
        {
            return run("button2", text, selection, a, b);
        }

        private string meta(string text, int selection = 0)
        {
            return run("button3", text, selection);
        }

        [Fact]
        public void SaveWritesTheEditorsTextInTheChosenEncoding()
        {
            string file = Path.GetTempFileName();
            // Setting SelectedItem raises the change handler, which switches the encoding before
            // the save.
            find<ComboBox>("comboBox1").SelectedItem = "Shift_JIS";
            find<TextBox>("textBox1").Text = "猫が好きです";
            form.textOpe.saveText(file);

            byte[] bytes = File.ReadAllBytes(file);
            Assert.Equal("猫が好きです", Encoding.GetEncoding("Shift_JIS").GetString(bytes));
            // The bytes differ from UTF-8, which shows the Shift_JIS choice took effect.
            Assert.NotEqual(Encoding.UTF8.GetBytes("猫が好きです"), bytes);
            File.Delete(file);
        }

        [Fact]
        public void SaveOfAnEmptyEditorLeavesNoText()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "old");
            find<TextBox>("textBox1").Text = "";
            form.textOpe.saveText(file);

            // Old content is replaced; a fresh form uses UTF-8, so only its preamble is written.
            Assert.Equal(Encoding.UTF8.GetPreamble(), File.ReadAllBytes(file));
            File.Delete(file);
        }

        [Fact]
        public void ExtractListsEachWordOnceWithoutSymbols()
        {
            // 猫, が and 好き occur twice but are listed once in first-seen order, and 。 is dropped.
            Assert.Equal("猫\nが\n好き\nです\n犬\nも\n", extract("猫が好きです。\r\n犬も猫が好き"));
            Assert.Equal("1\n,\n000\n円\n", extract("1,000円"));
        }

        [Fact]
        public void ExtractPrintsTheColumnsTheCheckBoxesAsk()
        {
            Assert.Equal("猫\n", extract("猫", 1));
            // Columns are tab-separated: word, then 品詞 if checkBox1 is set, then 細分類 if checkBox2
            // is set.
            Assert.Equal("猫\t名詞\n", extract("猫", 1, true));
            Assert.Equal("猫\t一般\n", extract("猫", 1, false, true));
            Assert.Equal("猫\t名詞\t一般\n", extract("猫", 1, true, true));
        }

        [Fact]
        public void ExtractOfVerbsListsTheVerbsOnly()
        {
            Assert.Equal("咲い\n", extract("美しい花が咲いた", 7));
        }

        [Fact]
        public void MetaTagsNounsAdjectivesAndAdverbs()
        {
            // 美しい and 花 each become a backslash-wrapped marker, while が咲いた stays text.
            Assert.Equal("\\<2;0>\\\\<1;2>\\が咲いた\n", meta("美しい花が咲いた"));
        }

        [Fact]
        public void MetaTagsOnlyWhatTheSelectionAllows()
        {
            // With 名詞 only 花 is replaced, and with 動詞 nothing is.
            Assert.Equal("美しい\\<1;2>\\が咲いた\n", meta("美しい花が咲いた", 1));
            Assert.Equal("美しい花が咲いた\n", meta("美しい花が咲いた", 7));
        }

        [Fact]
        public void MetaPassesBracketedTextThroughWithoutBrackets()
        {
            // 私 becomes a marker; ねこ keeps its text but loses the angle brackets.
            Assert.Equal("\\<1;1>\\はねこです\n", meta("私は<ねこ>です"));
        }

        [Fact]
        public void MetaKeepsLineEnds()
        {
            Assert.Equal("\\<1;2>\\が咲いた\n\\<1;2>\\\n", meta("花が咲いた\r\n花"));
        }

        [Fact]
        public void MetaJoinsAuxiliariesAndTheNRuleIntoOneChunk()
        {
            // 美しかった becomes one marker, while するんだ stays untagged.
            Assert.Equal("\\<2;0>\\\n", meta("美しかった"));
            Assert.Equal("するんだ\n", meta("するんだ"));
        }
    }
}
