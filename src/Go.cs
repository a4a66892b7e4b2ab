namespace LoonyEditor
{
    // 形態素
    public class Go
    {
        public string word;
        public string hinshi;
        public string type;
        public int id;
        public int tid;
        // A morpheme takes part in a chunk unless something says otherwise.
        public bool consFlag = true;
        public bool linkFlag = false;

        public Go()
        {
        }

        public Go(string word, string hinshi, string type)
        {
            this.word = word;
            this.hinshi = hinshi;
            this.type = type;
        }
    }
}
