/*
 * A serializable exception that carries no data of its own. It offers a parameterless constructor
 * and a deserializing constructor that forwards to System.Exception.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

namespace CrtImplementationDetails
{
    [Serializable]
    internal class OpenMPWithMultipleAppdomainsException : System.Exception
    {
        protected OpenMPWithMultipleAppdomainsException(SerializationInfo info, StreamingContext context)
            : base(info, context) {
        }

        public  OpenMPWithMultipleAppdomainsException() {
        }
    }

}
