// Stand-in for the tree control library DevComponents.WPF: AdvTree is WPF's TreeView.
using System.Windows.Controls;

namespace DevComponents.WPF.Controls
{
    public class AdvTree : TreeView
    {
    }

    /// <summary>
    /// The check box that a tree node shows.
    /// </summary>
    public enum AdvTreeNodeCheckBoxType
    {
        None,
        CheckBox
    }
}
