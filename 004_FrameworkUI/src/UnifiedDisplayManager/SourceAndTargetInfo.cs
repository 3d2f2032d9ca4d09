/*
 * Each class pairs an identifier with an LUID, one for a display source and one for a target,
 * fixed at construction; both constructors take the LUID first and the ID second.
 */
using Framework.UI.UnifiedDisplayManager.Structures;

namespace Framework.UI.UnifiedDisplayManager
{
    public class SourceInfo
    {
        public readonly uint SourceID;
        public readonly LUID SourceAID;

        public SourceInfo(LUID sourceAId, uint sourceId)
        {
            SourceID = sourceId;
            SourceAID = sourceAId;
        }
    }

    public class TargetInfo
    {
        public readonly uint TargetID;
        public readonly LUID TargetAID;

        public TargetInfo(LUID targetAId, uint targetId)
        {
            TargetID = targetId;
            TargetAID = targetAId;
        }
    }
}
