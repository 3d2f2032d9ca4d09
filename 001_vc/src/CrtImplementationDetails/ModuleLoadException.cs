/*
 * A serializable exception type whose constructors forward straight to System.Exception. The
 * public Nested constant holds fixed message text for the case where a second exception follows
 * the primary one, and a subclass builds on that case.
 */
using System;
using System.Runtime.Serialization;

namespace CrtImplementationDetails
{
    [Serializable]
    internal class ModuleLoadException : System.Exception
    {
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

        protected ModuleLoadException(SerializationInfo info, StreamingContext context)
            : base(info, context) {
        }

        public ModuleLoadException(string message, System.Exception innerException)
            : base(message, innerException) {
        }

        public  ModuleLoadException(string message)
            : base(message) {
        }
    }

}
