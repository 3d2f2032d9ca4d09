namespace Application.TORRALIX.Common;

/// <summary>
/// These will be unique to each application and each is unique per deployment
/// platform and the name of the deployment.
/// </summary>
public enum OpenTelemetryAppOid : uint
{
   /// <summary>
   /// Values are explicit and leave gaps. A member added without a number takes the previous value
   /// plus one, for example 12 after VirtualInput.
   /// </summary>
   Launcher = 0,

   // Bridge
   BridgeDesktop = 2,
   BridgeService = 3,

   // Router
   Router = 4,

   AccessManager = 5,

   DiscoveryServer = 6,

   TestPatterns = 7,

   Remote = 8,

   // 9 = reserved for future use

   /// <summary>
   /// NDI NageCastMan, renamed to Virtual Input.
   /// </summary>
   VirtualInput = 11,
}
