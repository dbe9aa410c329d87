/*
 * Supplies shared answers to the maximum-volume question, each pairing a MaximumVolume member with
 * a score. NotSpecified has a null value and is the only instance marked blank.
 */
using Common.Domain.ProfileManagement.Enums;

namespace Common.Domain.ProfileManagement.EnumWrappers
{
    public class MaximumVolumeQuestion : IMaximumVolumeQuestion
    {
        private MaximumVolumeQuestion(MaximumVolume? value, int score, bool isBlank = false)
        {
            Value = value;
            Score = score;
            IsBlank = isBlank;
        }

        public MaximumVolume? Value { get; }
        public int Score { get; }
        public bool IsBlank { get; }

        public static readonly MaximumVolumeQuestion NotSpecified = new MaximumVolumeQuestion(null, 0, true);
        public static readonly MaximumVolumeQuestion Euro10K = new MaximumVolumeQuestion(Enums.MaximumVolume.Euro10K, 0);
        /// <summary>
        /// Euro30K alone scores 5, while Euro10K and Euro13K score 0, so the score rises only when
        /// this answer is chosen.
        /// </summary>
        public static readonly MaximumVolumeQuestion Euro30K = new MaximumVolumeQuestion(Enums.MaximumVolume.Euro30K, 5);
        public static readonly MaximumVolumeQuestion Euro13K = new MaximumVolumeQuestion(Enums.MaximumVolume.Euro13K, 0);
    }
}
