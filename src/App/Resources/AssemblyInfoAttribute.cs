/*
 * Declares a custom attribute whose constructor takes one string argument.
 */
using System;

namespace App.Resources
{
    internal class AssemblyInfoAttribute : Attribute
    {
        public AssemblyInfoAttribute(string str)
        {
        }
    }
}
