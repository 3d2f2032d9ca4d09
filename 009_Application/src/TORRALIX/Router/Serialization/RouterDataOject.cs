/*
 * A serializable holder for router style data kept as one JSON string.
 */
using System;

namespace Application.TORRALIX.Router.Serialization
{
    [Serializable]
    public class RouterDataOject
    {
        public RouterDataOject() { }
        /// <summary>
        /// Evaluates to "RouterDataOject.data".
        /// </summary>
        public static readonly string Name = nameof(RouterDataOject) + ".data";
        public string RouterStyleDataJsonString { get; set; }
    }
}
