namespace Common.Domain.Trading.Positions
{
	/// <summary>
	/// The position that changed and which of its fields did.
	/// </summary>
	public class PositionUpdatedArgs
	{
		public PositionUpdatedArgs(IPosition position, PositionUpdatedFieldsEnum updatedFields)
		{
			Position = position;
			UpdatedFields = updatedFields;
		}

		public IPosition Position { get; }
		public PositionUpdatedFieldsEnum UpdatedFields { get; }
	}

	/// <summary>
	/// The position that was closed and why.
	/// </summary>
	public class PositionClosedArgs
	{
		public PositionClosedArgs(IPosition position, PositionCloseReason closeReason)
		{
			Position = position;
			CloseReason = closeReason;
		}

		public IPosition Position { get; }
		public PositionCloseReason CloseReason { get; }
	}
}
