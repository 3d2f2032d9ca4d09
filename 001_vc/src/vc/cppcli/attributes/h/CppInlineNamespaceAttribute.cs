using System;
using System.Runtime.CompilerServices;

namespace vc.cppcli.attributes.h
{
    // CppInlineNamespaceAttribute
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        // Constructor (Initializer)
        public  CppInlineNamespaceAttribute(string _Mangled)
        {}
    }

}
