/*
 * Empty type; tests use typeof(ThisAssembly).Assembly to reach its containing assembly.
 */
namespace App.Loading
{
    internal sealed class ThisAssembly
    {
    }
}
