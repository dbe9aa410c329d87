/*
 * Volume limits in two forms, volume and quantity, with a lot size and a validity check for a
 * given volume.
 */
namespace Common.Domain.Symbols {
	public interface IVolumeConstraints {
		decimal Min { get; }
		decimal Step { get; }
		decimal Max { get; }
		decimal MinQuantity { get; }
		decimal StepQuantity { get; }
		decimal MaxQuantity { get; }
		decimal LotSize { get; }
		bool IsVolumeValid(decimal volume);
	}
}
