/*
 * Declares an empty sealed class with no members or behavior.
 */
namespace App.Resources
{
    internal sealed class RemoteUpdateClient
    {
    }
}
