/*
 * A serializable internal exception type that adds nothing to System.Exception; each of its three
 * constructors forwards its arguments to the matching base constructor, including the one used to
 * rebuild an instance from serialized data.
 */
using System;
using System.Runtime.Serialization;

namespace CrtImplementationDetails
{
    [Serializable]
    internal class Exception : System.Exception
    {
        public  Exception(string message)
            : base(message) {
        }

        public  Exception(string message, System.Exception innerException)
            : base(message, innerException) {
        }

        protected Exception(SerializationInfo info, StreamingContext context)
            : base(info, context) {
        }
    }

}
