/*
 * Kinds of position change; LeaveSize comes first and is the default value.
 */
namespace Common.Domain.Trading.Positions.Modification
{
	public enum ModifyActionType
	{
		LeaveSize,
		Close,
		PartialClose,
		Reverse,
		IncreaseSize
	}
}
