namespace App.Loading
{
    internal sealed class d
    {
        private string assemblyName;
        public d(string assemblyName) { this.assemblyName = assemblyName; }
        public string cx() => this.assemblyName;
    }
}
