namespace App.Loading
{
    internal sealed class g
    {
    }
}
