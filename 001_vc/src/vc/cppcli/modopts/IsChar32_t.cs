using System.Runtime.CompilerServices;

namespace vc.cppcli.modopts
{
    // IsChar32_t
    internal class IsChar32_t
    {
        // Constructor (Initializer)
        public  IsChar32_t()
        {}
    }

}
