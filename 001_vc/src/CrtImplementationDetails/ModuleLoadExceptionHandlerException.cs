/*
 * An exception that carries two causes: the usual InnerException, used as the primary exception,
 * and a NestedException that followed it. The nested exception travels through serialization under
 * the key "NestedException", written by GetObjectData and read back by the deserializing
 * constructor. ToString puts both causes into one report built from a fixed template.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

namespace CrtImplementationDetails
{
    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        /// <summary>
        /// The placeholders are filled by ToString in this order: {0} the runtime type, {1}
        /// Message, {2} the inner exception text and {3} the nested exception text.
        /// </summary>
        const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

        System.Exception _NestedException;

        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
            : base(info, context) {
            // The key and type must match what GetObjectData writes, or deserialization cannot
            // find the value.
            this.NestedException = ((System.Exception)info.GetValue("NestedException", typeof(System.Exception)));
            GC.KeepAlive(this);
        }

        public ModuleLoadExceptionHandlerException(string message, System.Exception innerException, System.Exception nestedException)
            : base(message, innerException) {
            NestedException = nestedException;
        }

        public System.Exception NestedException {

            get {
                return _NestedException;
            }
            set {
                this._NestedException = value;
            }
        }

        /// <summary>
        /// A null Message, inner exception or nested exception becomes an empty string, so the
        /// section markers always print. If there is no nested exception, the "nested" section is
        /// empty.
        /// </summary>
        public override string ToString() {

            var innerText = (InnerException != null) ? InnerException.ToString() : string.Empty;

            var nestedText = (NestedException != null) ? NestedException.ToString() : string.Empty;

            object[] formatArgs = new object[] {
                GetType(),
                (Message != null) ? Message : string.Empty,
                (innerText != null) ? innerText : string.Empty,
                (nestedText != null) ? nestedText : string.Empty,
            };

            var text = string.Format(formatString, formatArgs);
            GC.KeepAlive(this);
            return text;
        }

        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context) {
            base.GetObjectData(info, context);
            // The base fields are written first, and then the extra field is added under the same
            // key the deserializing constructor reads.
            info.AddValue("NestedException", NestedException, typeof(System.Exception));
            GC.KeepAlive(this);
        }
    }

}
