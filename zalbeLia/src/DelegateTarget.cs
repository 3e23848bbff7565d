/*
 * Keeps a raw pointer to an EmptyProjectPromptImpl, stored unchanged by the constructor.
 */
using System.Windows.Forms;

internal class DelegateTarget
{
	public unsafe DelegateTarget(EmptyProjectPromptImpl* parent)
	{
		this.parent = parent;
	}

	private unsafe EmptyProjectPromptImpl* parent;
}
