namespace App.Loading
{
    internal class j
    {
        private string baseName;
        public j(string name) { this.baseName = name; }
        public virtual string BaseName { get { return this.baseName; } set { this.baseName = value; } }
    }
}
