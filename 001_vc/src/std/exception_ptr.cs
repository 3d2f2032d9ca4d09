/*
 * A 16-byte opaque layout of a native C++ object; Destroy passes a pointer to such storage to the
 * native runtime's destroy routine in msvcp140.dll.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct exception_ptr
    {
        long gap0;

        [DllImport("msvcp140.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern void __ExceptionPtrDestroy(void* _Pstg);

        [SpecialName]
        public unsafe static void Destroy(exception_ptr* _Pstg) {

            // The pointer is passed through unchanged, so the caller must supply storage that
            // holds a valid native object.
            __ExceptionPtrDestroy(_Pstg);
        }
    }

}
