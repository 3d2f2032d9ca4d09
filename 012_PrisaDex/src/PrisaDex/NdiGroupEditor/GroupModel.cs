/*
 * Dialog model for editing a group's name and memo; the group's output or receive kind is fixed at
 * construction and picks which localized dialog title is shown.
 */
using System;
using Framework.UI;
using Framework.UI.Localization;
using PrisaDex.NdiGroupEditor.Base;

namespace PrisaDex.NdiGroupEditor
{
    public class GroupModel : BaseModel
    {
        public ObservableProperty<string> Memo { get; } = new ObservableProperty<string>(string.Empty);
        public ObservableProperty<string> Name { get; } = new ObservableProperty<string>(string.Empty);
        public readonly GroupType GroupType;

        /// <summary>
        /// The match is case-sensitive, so only the exact name "Public" is locked, while "public"
        /// still counts as editable.
        /// </summary>
        public bool HasEditableName => !Name.Value.Equals("Public");

        public override string DialogTitle => GroupType == GroupType.Output? LocalizedString.GetStringResource("ConfigureNDIOutputGroup"): LocalizedString.GetStringResource("ConfigureNDIReceiveGroup");

        public GroupModel(GroupType groupType) : base() { GroupType = groupType; }

        public GroupModel(string name, string memo, GroupType groupType)
        {
            Name.Value = name;
            Memo.Value = memo;
            GroupType = groupType;
        }

        /// <summary>
        /// Copies the current name and memo into a new model with fresh observable properties, so
        /// edits to the clone leave this instance unchanged.
        /// </summary>
        public override object Clone()
        {
            return new GroupModel(Name.Value, Memo.Value, GroupType);
        }
    }
}
