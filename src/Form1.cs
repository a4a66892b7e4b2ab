/*
 * Connects the window's controls to a TextOpe instance, which does the text work while the form
 * only routes events. The constructor hands TextOpe the editor, the part-of-speech list, both
 * check boxes and a MeCab tagger, then selects the first entries. Extraction and meta conversion
 * first save the editor to a fixed temp work file and empty the editor, then let TextOpe read the
 * file back. Meta conversion calls four TextOpe steps in a fixed order.
 */
namespace LoonyEditor
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using NMeCab;

    public partial class Form1 : Form
    {
        public readonly TextOpe textOpe = new TextOpe();

        // 単語抽出とメタ変換の作業ファイル
        private readonly string workFile = Path.Combine(Path.GetTempPath(), "LoonyEditor.txt");

        public Form1()
        {
            InitializeComponent();
            textOpe.setTextBox(textBox1);
            textOpe.setCombo2(comboBox2);
            textOpe.setCheckBoxAB(checkBox1, checkBox2);
            textOpe.setTagger(MeCabTagger.Create());
            // Moving from no selection to index 0 raises comboBox1_SelectedIndexChanged, so
            // "UTF-8" reaches setEncoding before any save.
            comboBox1.SelectedIndex = 0;
            comboBox2.SelectedIndex = 0;
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            textOpe.setEncoding((string)comboBox1.SelectedItem);
        }

        // 保存
        private void button1_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    textOpe.saveText(dlg.FileName);
                }
            }
        }

        // 単語抽出
        private void button2_Click(object sender, EventArgs e)
        {
            saveWorkFile();
            textOpe.extractWordByHinshi(workFile);
        }

        // メタ変換
        private void button3_Click(object sender, EventArgs e)
        {
            saveWorkFile();
            textOpe.convertToMeta(workFile);
            textOpe.linkWords();
            textOpe.makeBunsetsu();
            textOpe.showBunsetsu();
        }

        private void saveWorkFile()
        {
            textOpe.saveText(workFile);
            // Emptied after the save so the editor afterwards shows only what the following
            // TextOpe step produces.
            textBox1.Clear();
        }
    }
}
