using System.Runtime.CompilerServices;

namespace vc.cppcli.modopts
{
    // IsChar16_t
    internal class IsChar16_t
    {
        // Constructor (Initializer)
        public  IsChar16_t()
        {}
    }

}
