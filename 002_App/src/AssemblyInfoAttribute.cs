/*
 * Defines an attribute whose constructor takes a string and ignores it.
 */
#pragma warning disable CS8618

namespace App
{
    internal class AssemblyInfoAttribute : System.Attribute
    {
        public AssemblyInfoAttribute(string str)
        {
        }
    }
}
