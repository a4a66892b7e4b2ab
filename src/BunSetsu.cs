/*
 * Plain record with no behaviour: text plus two strings and two integers.
 */
namespace LoonyEditor
{
    // 文節
    public class BunSetsu
    {
        public string bunsetsu;
        public string fstHinshi;
        public string fstType;
        public int fstId;
        public int fstTId;
    }
}
