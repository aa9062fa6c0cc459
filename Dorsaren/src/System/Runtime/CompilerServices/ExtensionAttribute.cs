/*
 * Declares the attribute the C# compiler attaches to extension methods like LogStackTrace.
 */
namespace System.Runtime.CompilerServices
{
    internal class ExtensionAttribute : Attribute { }
}
