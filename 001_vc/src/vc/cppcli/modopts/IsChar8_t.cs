using System.Runtime.CompilerServices;

namespace vc.cppcli.modopts
{
    // IsChar8_t
    internal class IsChar8_t
    {
        // Constructor (Initializer)
        public  IsChar8_t()
        {}
    }

}
