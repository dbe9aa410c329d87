/*
 * Sets a default selected shape on a drawing when one is needed.
 */
namespace Common.Domain.Drawings
{
	public interface IShapePresentedInSheetPanelService
	{
		void SetDefaultShapeIfNeeded(IMainThreadDrawing mainThreadDrawing);
	}
}
