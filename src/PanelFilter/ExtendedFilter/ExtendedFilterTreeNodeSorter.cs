namespace RevitTools.PanelFilter.ExtendedFilter;

using System.Collections;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

public class ExtendedFilterTreeNodeSorter : IComparer
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public int Compare(object x, object y)
	{
		TreeNode nodeX = x as TreeNode;
		TreeNode nodeY = y as TreeNode;
		// Culture-sensitive comparison of Text; null or non-TreeNode arguments count as null text
		// and sort first.
		return string.Compare(nodeX?.Text, nodeY?.Text);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ExtendedFilterTreeNodeSorter()
	{
	}
}
