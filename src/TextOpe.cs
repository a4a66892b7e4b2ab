/*
 * Turns Japanese text files into output in a TextBox, using a MeCab tagger to split text into
 * morphemes. One path, extractWordByHinshi, lists each distinct word of a file once. The list is
 * filtered by the part-of-speech choice in the second combo box, and the two check boxes decide
 * whether part of speech and subtype are added. The other path must run in the order
 * convertToMeta, linkWords, makeBunsetsu, showBunsetsu. It cuts the file into plain and
 * angle-bracketed segments, splits plain ones into morphemes in goList, marks morphemes that join
 * their follower, groups joined runs into chunks in bnsList, and prints chunks with nouns,
 * adjectives and adverbs replaced by backslash-delimited tags. Files are read in the encoding
 * named by setEncoding, and saveText writes the TextBox back the same way.
 */
namespace LoonyEditor
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using NMeCab;

    public class TextOpe
    {
        /// <summary>
        /// The controls and the tagger start null and come only from the set methods; the parsing
        /// and printing methods dereference them, so the matching setter has to run first.
        /// </summary>
        private TextBox tbox;
        private MeCabTagger tagger;
        private ComboBox combob2;
        private CheckBox chkbA;
        private CheckBox chkbB;
        private int csAryIndex;

        /// <summary>
        /// Passed by name to Encoding.GetEncoding on every read and write; a name it does not know
        /// makes that call throw.
        /// </summary>
        private string encodStr = "UTF-8";

        /// <summary>
        /// One inner list per segment from seperateUnprocess, holding that segment's morphemes;
        /// rebuilt by every convertToMeta call.
        /// </summary>
        private List<List<Go>> goList = new List<List<Go>>();
        /// <summary>
        /// Parallel to goList: one chunk list per segment, in the same order, rebuilt by
        /// makeBunsetsu.
        /// </summary>
        private List<List<BunSetsu>> bnsList = new List<List<BunSetsu>>();

        /// <summary>
        /// Noun subtypes; a subtype's position plus one is the number written into noun tags by
        /// getTypeNo, so "固有名詞" at index 4 gives 5.
        /// </summary>
        private readonly string[] types = { "代名詞", "一般", "副詞可能", "サ変接続", "固有名詞", "名詞接続", "数", "形容動詞語幹", "自立", "ナイ形容詞語幹", "接尾", "非自立" };

        private List<List<string>> classWList = new List<List<string>>();


        public TextOpe()
        {
            for (int i = 0; i < 5; i++)
            {
                classWList.Add(new List<string>());
            }
        }

        public void setCheckBoxAB(CheckBox ca, CheckBox cb)
        {
            this.chkbA = ca;
            this.chkbB = cb;
        }

        public void setCombo2(ComboBox cmb)
        {
            this.combob2 = cmb;
        }

        private int getCmbIndex2()
        {
            return this.combob2.SelectedIndex;
        }

        public void setTagger(MeCabTagger tagger)
        {
            this.tagger = tagger;
        }

        public void setEncoding(string str)
        {
            this.encodStr = str;
        }

        public void saveText(string fname)
        {
            // FileMode.Create truncates an existing file, so an empty TextBox leaves an empty
            // file.
            FileStream fs = new FileStream(fname, FileMode.Create, FileAccess.Write);
            StreamWriter wr = new StreamWriter(fs, Encoding.GetEncoding(encodStr));

            String str = tbox.Text;
            if (str != null && 0 < str.Length)
            {
                wr.Write(str);
            }
            wr.Close();
            fs.Close();
        }

        // 品詞ごとに単語を抽出
        public void extractWordByHinshi(string fname)
        {
            String[] lines = getLines2(fname);
            // One set for the whole file, so a surface form already printed for an earlier line is
            // not printed again.
            HashSet<string> cntSet = new HashSet<string>();

            for (int i = 0; i < lines.Length; i++)
            {
                String line = lines[i];
                String nstr = tagger.Parse(line);
                // Each output line of the tagger describes one morpheme; blank entries are
                // dropped.
                String[] words = nstr.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                classifyWord(words, cntSet);
            }
            cntSet.Clear();
        }

        /// <summary>
        /// 文章の名前付わかち書きをした場合、一部の名前付に入っている
        ///  ---> xxxxxの<名詞,一般,*,*,*,*,xxxx> 本物の、
        /// のようなわかち書きは「の」の後の「字」を取り除かなければならないが、
        /// コードが複雑になるので、自分で修正することとする。
        /// </summary>
        /// <param name="words"></param>
        /// <param name="hs"></param>
        private void classifyWord(string[] words, HashSet<string> hs)
        {
            int cmb = getCmbIndex2();
            // The final output line, the end-of-sentence marker, is skipped; it has no tab and
            // would fail in splitMeCabLine.
            for (int j = 0; j < (words.Length - 1); j++)
            {
                String word = words[j];

                String[] ary = splitMeCabLine(word);
                String key = ary[0];
                String hinshi = ary[1];
                // Symbols are skipped before the set is touched, so they never count as seen.
                if (hinshi.Equals("記号"))
                {
                    continue;
                }
                // The surface is recorded before the filter runs. A word first met under a class
                // the current choice excludes is still marked seen, so a later occurrence of the
                // same surface under an included class prints nothing.
                if (hs.Add(key))
                {
                    // 0 all classes, 1 nouns, 2 adjectives, 3 adverbs, 4 nouns and adjectives, 5
                    // nouns and adverbs, 6 adjectives and adverbs, 7 verbs; any other index prints
                    // nothing.
                    switch (cmb)
                    {
                        case 0:
                            printWords(key, ary[1], ary[2]);
                            break;
                        case 1:
                            if (hinshi.Equals("名詞"))
                            {
                                printWords(key, ary[1], ary[2]);
                            }
                            break;
                        case 2:
                            if (hinshi.Equals("形容詞"))
                            {
                                printWords(key, ary[1], ary[2]);
                            }
                            break;
                        case 3:
                            if (hinshi.Equals("副詞"))
                            {
                                printWords(key, ary[1], ary[2]);
                            }
                            break;
                        case 4:
                            if (hinshi.Equals("名詞") || hinshi.Equals("形容詞"))
                            {
                                printWords(key, ary[1], ary[2]);
                            }
                            break;
                        case 5:
                            if (hinshi.Equals("名詞") || hinshi.Equals("副詞"))
                            {
                                printWords(key, ary[1], ary[2]);
                            }
                            break;
                        case 6:
                            if (hinshi.Equals("形容詞") || hinshi.Equals("副詞"))
                            {
                                printWords(key, ary[1], ary[2]);
                            }
                            break;
                        case 7:
                            if (hinshi.Equals("動詞"))
                            {
                                printWords(key, ary[1], ary[2]);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        private void printWords(string s0, string s1, string s2)
        {
            // Check box A adds the part of speech s1 and B the subtype s2, tab-separated; with
            // both checked, "猫", "名詞", "一般" prints as "猫\t名詞\t一般".
            if (chkbA.Checked && chkbB.Checked)
            {
                tprintln(s0 + "\t" + s1 + "\t" + s2);
            }
            else if (!chkbA.Checked && chkbB.Checked)
            {
                tprintln(s0 + "\t" + s2);
            }
            else if (chkbA.Checked && !chkbB.Checked)
            {
                tprintln(s0 + "\t" + s1);
            }
            else if (!chkbA.Checked && !chkbB.Checked)
            {
                tprintln(s0);
            }
        }

        public void showBunsetsu()
        {
            foreach (var bsList in bnsList)
            {
                // Each inner list is one segment; its chunks are joined into one output piece.
                StringBuilder sb = new StringBuilder();
                int fstId = 0;
                foreach (var bs in bsList)
                {
                    addByHinshi(bs, sb);
                    fstId = bs.fstId;
                }
                // fstId of the segment's last chunk is -9 only when the segment ended its input
                // line, so only then is a line break added; this rebuilds the file's line
                // structure. A segment with no chunks leaves fstId at 0 and adds nothing.
                if (fstId == -9)
                    tprintln(sb.ToString());
                else
                    tprint(sb.ToString());
            }
        }

        private void addByHinshi(BunSetsu bst, StringBuilder sb)
        {
            // The meta format has no verb tag, so selection 7, verbs only, passes every chunk
            // through as it stands.
            int cmb = getCmbIndex2();
            // Indices outside 0 to 7 append nothing, so the chunk's text is lost from the output.
            switch (cmb)
            {
                case 0: allClass(bst, sb); break;
                case 1: nounClass(bst, sb); break;
                case 2: adjectiveClass(bst, sb); break;
                case 3: adverbClass(bst, sb); break;
                case 4: nouAdjeClass(bst, sb); break;
                case 5: nouAdveClass(bst, sb); break;
                case 6: adjAdvClass(bst, sb); break;
                case 7: sb.Append(bst.bunsetsu); break;
            }
        }

        private void adjAdvClass(BunSetsu bst, StringBuilder sb)
        {
            // Only the chunk's first morpheme decides; the tag replaces the whole chunk text,
            // joined followers included.
            if (bst.fstHinshi.Equals("形容詞"))
            {
                sb.Append("\\<2;0>\\");
            }
            else if (bst.fstHinshi.Equals("副詞"))
            {
                sb.Append("\\<3;0>\\");
            }
            else
            {
                sb.Append(bst.bunsetsu);
            }
        }

        private void nouAdveClass(BunSetsu bst, StringBuilder sb)
        {
            // Nouns get \<1;n>\ with n from the first morpheme's subtype, adverbs \<3;0>\.
            int ty = getTypeNo(bst.fstType);
            if (bst.fstHinshi.Equals("名詞"))
            {
                sb.Append("\\<1;" + ty + ">\\");
            }
            else if (bst.fstHinshi.Equals("副詞"))
            {
                sb.Append("\\<3;0>\\");
            }
            else
            {
                sb.Append(bst.bunsetsu);
            }
        }

        private void nouAdjeClass(BunSetsu bst, StringBuilder sb)
        {
            // Nouns get \<1;n>\ with n from the first morpheme's subtype, adjectives \<2;0>\.
            int ty = getTypeNo(bst.fstType);
            if (bst.fstHinshi.Equals("名詞"))
            {
                sb.Append("\\<1;" + ty + ">\\");
            }
            else if (bst.fstHinshi.Equals("形容詞"))
            {
                sb.Append("\\<2;0>\\");
            }
            else
            {
                sb.Append(bst.bunsetsu);
            }
        }

        private void adverbClass(BunSetsu bst, StringBuilder sb)
        {
            if (bst.fstHinshi.Equals("副詞"))
            {
                sb.Append("\\<3;0>\\");
            }
            else
            {
                sb.Append(bst.bunsetsu);
            }
        }

        private void adjectiveClass(BunSetsu bst, StringBuilder sb)
        {
            if (bst.fstHinshi.Equals("形容詞"))
            {
                sb.Append("\\<2;0>\\");
            }
            else
            {
                sb.Append(bst.bunsetsu);
            }
        }

        private void nounClass(BunSetsu bst, StringBuilder sb)
        {
            int ty = getTypeNo(bst.fstType);
            if (bst.fstHinshi.Equals("名詞"))
            {
                sb.Append("\\<1;" + ty + ">\\");
            }
            else
            {
                sb.Append(bst.bunsetsu);
            }
        }

        private void allClass(BunSetsu bst, StringBuilder sb)
        {
            // A chunk starting with "東京" tagged 名詞,固有名詞 becomes \<1;5>\. One starting with a verb,
            // such as "食べない", keeps its text.
            int ty = getTypeNo(bst.fstType);
            if (bst.fstHinshi.Equals("名詞"))
            {
                sb.Append("\\<1;" + ty + ">\\");
            }
            else if (bst.fstHinshi.Equals("形容詞"))
            {
                sb.Append("\\<2;0>\\");
            }
            else if (bst.fstHinshi.Equals("副詞"))
            {
                sb.Append("\\<3;0>\\");
            }
            else
            {
                sb.Append(bst.bunsetsu);
            }
        }

        private int getTypeNo(String type)
        {
            // Exact, case-sensitive match, numbered from 1; any subtype not in the list, such as
            // "*", gives 0.
            for (var i = 0; i < types.Length; i++)
            {
                if (type.Equals(types[i]))
                {
                    return i + 1;
                }
            }
            return 0;
        }

        // 形態素をまとめて文節にする
        public void makeBunsetsu()
        {
            // Cleared each call and filled with one chunk list per goList segment.
            bnsList.Clear();
            foreach (var gl in goList)
            {
                BunSetsu bst = new BunSetsu();
                StringBuilder sb = new StringBuilder();

                List<BunSetsu> bsl = new List<BunSetsu>();

                // True while a chunk is open, that is, after a linked morpheme and before the
                // morpheme that closes it.
                bool firstFlag = false;
                foreach (var go in gl)
                {
                    // Morphemes whose consFlag is not set are left out of every chunk.
                    if (!go.consFlag) continue;

                    if (go.linkFlag)
                    {
                        if (firstFlag)
                        {
                            sb.Append(go.word);
                        }
                        else
                        {
                            // The chunk's first morpheme supplies its ids, part of speech and
                            // subtype.
                            bst.fstId = go.id;
                            bst.fstTId = go.tid;
                            bst.fstHinshi = go.hinshi;
                            bst.fstType = go.type;
                            sb.Append(go.word);
                            firstFlag = true;
                        }
                    }
                    else
                    {
                        // A non-linked morpheme closes the open chunk. fstId is replaced with the
                        // closing morpheme's id, so a -9 line-end mark on the last morpheme
                        // reaches the chunk. For example, linked 食べ followed by ない gives "食べない"
                        // with part of speech 動詞 and ない's id.
                        if (firstFlag)
                        {
                            sb.Append(go.word);
                            bst.bunsetsu = sb.ToString();
                            bst.fstId = go.id;
                            bsl.Add(bst);
                            bst = new BunSetsu();
                            sb = new StringBuilder();

                        }
                        else
                        {
                            // A non-linked morpheme with no open chunk is a chunk by itself.
                            bst.fstId = go.id;
                            bst.fstTId = go.tid;
                            bst.bunsetsu = go.word;
                            bst.fstHinshi = go.hinshi;
                            bst.fstType = go.type;
                            bsl.Add(bst);
                            bst = new BunSetsu();
                            sb = new StringBuilder();
                        }
                        firstFlag = false;
                    }
                }
                bnsList.Add(bsl);
            }
        }

        // "ん" を前の語と１つの文節にするため、リンク情報を加える。
        public void linkWords()
        {
            // A local that is always false here; the trace output below runs only if it is changed
            // to true.
            bool flag = false;

            foreach (var gl in goList)
            {
                for (int j = 0; j < gl.Count; j++)
                {
                    // For each position, checkLinkable may set this morpheme's flag. The "ん" rule
                    // then sets the previous one, so a noun before "ん" is linked even though
                    // checkLinkable never links nouns.
                    checkLinkable(j, gl);
                    if (j > 0 && gl[j].word.Equals("ん"))
                    {
                        gl[j - 1].linkFlag = true;
                    }
                    if (flag)
                    {
                        Go go = gl[j];
                        println(go.id + "/" + go.tid +
                            ": " + go.word + "\t" + go.hinshi + "\t" + go.type +
                            " : " + go.consFlag + ", " + go.linkFlag);
                    }
                }
                if (flag)
                    println(" ///////// ");
            }
        }

        // リンク判定
        private void checkLinkable(int j, List<Go> gl)
        {
            // The last morpheme of a segment has no follower and is never linked here.
            if (j >= (gl.Count - 1))
                return;
            Go go = gl[j];
            String hinshi = go.hinshi;
            String type = go.type;

            Go nextgo = gl[j + 1];
            String nexthinshi = nextgo.hinshi;
            String nexttype = nextgo.type;

            if (hinshi.Equals("名詞"))
            {
                return;
            }
            // A non-noun joins a following auxiliary verb whose subtype is "*", or a following
            // conjunctive particle.
            if (nexthinshi.Equals("助動詞") && nexttype.Equals("*"))
            {
                go.linkFlag = true;
            }
            else if (nexthinshi.Equals("助詞") && nexttype.Equals("接続助詞"))
            {
                go.linkFlag = true;
            }
        }

        // "<..." ではじまる読みの分割
        private List<Go> seperateUnprocess(string[] strs)
        {
            // Returns one flat list of segments for all lines together. Segments are ids -7 for
            // text before a '<', -8 for a bracket closed inside the line, and -9 for whatever ends
            // the line.
            List<Go> gl = new List<Go>();
            StringBuilder sb = new StringBuilder();
            Go go = new Go();
            // The line "今日は<きょう>です" gives "今日は" as -7, "<きょう" as -8 and "です" as -9.
            for (int j = 0; j < strs.Length; j++)
            {
                String line = strs[j];
                char[] csAry = line.ToCharArray();
                this.csAryIndex = 0;
                sb.Clear();
                for (int i = 0; i < csAry.Length; i++)
                {
                    char ch = csAry[i];
                    // Text gathered before '<' is flushed as its own segment. The '<' itself stays
                    // at the start of the bracket segment so convertToMeta can recognise it.
                    if (ch == '<')
                    {
                        if (sb.Length > 0)
                        {
                            go.word = sb.ToString();
                            go.id = -7; // 平仮名用のコード
                            gl.Add(go);
                            sb.Clear();
                            go = new Go();
                        }
                        sb.Append(ch);
                    }
                    else if (ch == '>')
                    {
                        // The '>' is not kept; the segment is marked -9 if '>' is the line's last
                        // character, otherwise -8.
                        go.word = sb.ToString();
                        if (i == (csAry.Length - 1))
                            go.id = -9; // 行末用コード
                        else
                            go.id = -8; // 行内用コード

                        gl.Add(go);
                        sb.Clear();
                        go = new Go();
                    }
                    else
                    {
                        sb.Append(ch);
                    }
                }
                // Leftover text after the last '>' also ends the line, so it gets -9; an empty
                // input line becomes an empty "<" segment, so it comes out as an empty line as "<>"
                // does.
                if (csAry.Length == 0)
                    sb.Append('<');
                if (sb.Length > 0)
                {
                    go.word = sb.ToString();
                    go.id = -9; // 行末用コード
                    gl.Add(go);
                    sb.Clear();
                    go = new Go();
                }
            }
            return gl;
        }

        // エディタの入力の文字列をメタ形態素＋表層形に変換
        public void convertToMeta(string fname)
        {
            // Rebuilt from scratch; one goList entry per segment, including bracketed ones.
            goList.Clear();
            String[] lines = getLines2(fname);
            List<Go> ugl = seperateUnprocess(lines);
            // Running morpheme number across the whole file, starting at 1.
            int cnt = 1;
            foreach (var go in ugl)
            {
                String line = go.word;
                // Segments starting with '<' were bracketed in the input or stand for an empty
                // line; they skip MeCab and become a single-morpheme chunk tagged as an independent
                // verb, with the leading '<' removed.
                if (line.StartsWith("<"))
                { // 平仮名はそのまま使用
                    go.word = line.Substring(1, line.Length - 1);
                    go.hinshi = "動詞";
                    go.type = "自立";
                    go.tid = cnt++;
                    var tlst = new List<Go>();
                    tlst.Add(go);
                    goList.Add(tlst);
                    continue;
                }

                String nstr = tagger.Parse(line);
                String[] words = nstr.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                List<Go> gl = new List<Go>();
                // The last output line is the end-of-sentence marker without a tab and is skipped.
                for (int j = 0; j < (words.Length - 1); j++)
                {
                    String word = words[j];
                    // separateWord returns null for dropped symbols, but j still advances, so ids
                    // keep each morpheme's position in the tagger output.
                    Go tgo = separateWord(word, gl);
                    if (tgo != null)
                    {
                        // Morphemes of a line-ending segment all take -9 so makeBunsetsu can carry
                        // it to the last chunk; elsewhere the -7 and -8 codes are replaced by j.
                        if (go.id == -9)
                            tgo.id = go.id;
                        else
                            tgo.id = j;
                        tgo.tid = cnt++;
                    }
                }
                goList.Add(gl);
            }
        }

        private Go separateWord(string word, List<Go> gl)
        {
            String[] ary = splitMeCabLine(word);
            // 記号の括弧 は除く
            if (ary[1].Equals("記号") && (ary[2].Equals("一般") || ary[2].IndexOf("括弧") != -1))
            {
                return null;
            }
            Go go = new Go(ary[0], ary[1], ary[2]);
            gl.Add(go);
            return go;
        }

        // "surface\tpart-of-speech,subtype,..." into surface, part of speech, subtype, ...; the
        // surface is split off at the tab first, as it may itself be a comma ("1,000").
        private String[] splitMeCabLine(string word)
        {
            // The limit of 2 splits only at the first tab. A line with no tab has no ary[1], so
            // the lookup throws. RemoveEmptyEntries drops empty feature fields, which shifts the
            // later indices.
            String[] ary = word.Split(new char[] { '\t' }, 2);
            return new String[] { ary[0] }.Concat(ary[1].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)).ToArray();
        }

        // TextBoxの設定
        public void setTextBox(TextBox tb)
        {
            tbox = tb;
        }

        // テキストファイルから文字列配列を読み込む
        private String[] getLines2(string fname)
        {
            // Peek returns -1 at end of input; a final newline does not add an empty last line.
            StreamReader reader = new StreamReader(fname, Encoding.GetEncoding(encodStr));
            List<String> lstr = new List<String>();
            while (reader.Peek() > -1)
            {
                lstr.Add(reader.ReadLine());
            }
            reader.Close();
            return lstr.ToArray();
        }

        // テキストファイルから文字列配列を読み込む
        private String[] getLines(string fname)
        {
            // File.ReadAllLines uses its own default encoding, not the one set by setEncoding.
            return File.ReadAllLines(fname);
        }

        private void tprintln(string str)
        {
            // "\r\n" is the line break a Windows TextBox shows.
            tbox.AppendText(str + "\r\n");
        }

        private void tprint(string str)
        {
            tbox.AppendText(str);
        }

        // デバッグ出力
        public void println(string str)
        {
            // Debug.WriteLine calls are compiled only when DEBUG is defined, so release builds
            // print nothing.
            Debug.WriteLine(str);
        }

        public void print(string str)
        {
            Debug.Write(str);
        }
    }
}
