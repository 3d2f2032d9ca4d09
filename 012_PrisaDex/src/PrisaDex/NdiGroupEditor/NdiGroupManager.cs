/*
 * Keeps the editor's working state: one multicast settings object and observable collections of
 * output groups, receive groups and networks. AddModel and RemoveModel pick the collection from
 * the model's runtime type, and for groups from its GroupType, so callers never choose the list
 * themselves.
 */
using System.Collections.ObjectModel;

using PrisaDex.NdiGroupEditor.Network;

namespace PrisaDex.NdiGroupEditor
{
    public class NdiGroupManager
    {
        public MulticastModel MulticastData { get; }

        public ObservableCollection<GroupModel> OutputList { get; }

        public ObservableCollection<GroupModel> ReceiveList { get; }

        public ObservableCollection<NetworkModel> NetworkList { get; }

        public NdiGroupManager()
        {
            MulticastData = new MulticastModel();
            OutputList = new ObservableCollection<GroupModel>();
            ReceiveList = new ObservableCollection<GroupModel>();
            NetworkList = new ObservableCollection<NetworkModel>();
        }

        /// <summary>
        /// Any GroupType other than Output maps to ReceiveList. A model that is neither a group nor
        /// a network is ignored, and removing one that is not in its list changes nothing.
        /// </summary>
        public void RemoveModel(BaseModel model)
        {
            if (model is GroupModel groupModel)
            {
                if (groupModel.GroupType == GroupType.Output)
                {
                    OutputList.Remove(groupModel);
                }
                else
                {
                    ReceiveList.Remove(groupModel);
                }
            }
            else if (model is NetworkModel networkModel)
            {
                NetworkList.Remove(networkModel);
            }
        }

        public void AddModel(BaseModel model)
        {
            if (model is GroupModel groupModel)
            {
                if (groupModel.GroupType == GroupType.Output)
                {
                    OutputList.Add(groupModel);
                }
                else
                {
                    ReceiveList.Add(groupModel);
                }
            }
            else if (model is NetworkModel networkModel)
            {
                NetworkList.Add(networkModel);
            }
        }

        /// <summary>
        /// Replaces the model in place so the list keeps its order. With [A, B, C], swapping B for
        /// D finds index 1, removes B and inserts D at 1, giving [A, D, C]. old must be in the
        /// list, because IndexOf otherwise returns -1 and Insert throws.
        /// </summary>
        public void SwapNetworkModel(NetworkModel old, NetworkModel newm)
        {
            var i = NetworkList.IndexOf(old);
            NetworkList.Remove(old);
            NetworkList.Insert(i, newm);
        }
    }
}
