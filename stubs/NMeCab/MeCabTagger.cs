// A replacement for the NMeCab library, which NuGet here does not serve: it hands on to Debian's
// MeCab (libmecab.so.2 from libmecab2, with the mecab-ipadic-utf8 dictionary), which does the
// real analysis.
namespace NMeCab
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;

    public class MeCabTagger
    {
        private const string Lib = "libmecab.so.2";

        [DllImport(Lib)]
        private static extern IntPtr mecab_new2(string arg);

        [DllImport(Lib)]
        private static extern IntPtr mecab_sparse_tostr(IntPtr mecab, byte[] str);

        private IntPtr mecab;

        private MeCabTagger(IntPtr mecab)
        {
            this.mecab = mecab;
        }

        public static MeCabTagger Create()
        {
            IntPtr m = mecab_new2("");
            if (m == IntPtr.Zero)
            {
                throw new InvalidOperationException("MeCab can't be opened: is the mecab-ipadic-utf8 dictionary installed?");
            }
            return new MeCabTagger(m);
        }

        // Returns MeCab's default output: one "surface\tpart-of-speech,subtype,..." line per
        // morpheme, then "EOS".
        public string Parse(string str)
        {
            // MeCab takes a NUL-terminated UTF-8 string.
            return fromUtf8(mecab_sparse_tostr(mecab, Encoding.UTF8.GetBytes(str + "\0")));
        }

        private static string fromUtf8(IntPtr p)
        {
            int len = 0;
            while (Marshal.ReadByte(p, len) != 0) len++;
            byte[] buf = new byte[len];
            Marshal.Copy(p, buf, 0, len);
            return Encoding.UTF8.GetString(buf);
        }
    }
}
