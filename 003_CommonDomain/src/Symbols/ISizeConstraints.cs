/*
 * Minimum, maximum and step for a size such as stake, lots or units.
 */
namespace Common.Domain.Symbols {
	public interface ISizeConstraints {
		decimal Min { get; }
		decimal Max { get; }
		decimal Step { get; }
	}
}
