using System.Runtime.CompilerServices;

namespace vc.cppcli.modopts
{
    // ThisPointer
    internal class ThisPointer
    {
        // Constructor (Initializer)
        public  ThisPointer()
        {}
    }

}
