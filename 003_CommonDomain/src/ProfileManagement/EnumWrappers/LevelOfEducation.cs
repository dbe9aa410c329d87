/*
 * Wraps the education-level enum in shared instances that each carry a score, used as answers to
 * the education question. Instances are made only through the private New factory. Equality looks
 * at Value alone, so two objects holding the same enum member compare equal whatever their score
 * or blank flag.
 */
using System;
using Common.Domain.ProfileManagement.Enums;

namespace Common.Domain.ProfileManagement.EnumWrappers
{
    public class LevelOfEducation : ILevelOfEducation
    {
        private LevelOfEducation(Enums.LevelOfEducation? levelOfEducation, int score, bool isBlank = false)
        {
            Value = levelOfEducation;
            Score = score;
            IsBlank = isBlank;
        }

        public Enums.LevelOfEducation? Value { get; }
        public int Score { get; }
        public bool IsBlank { get; }

        private static LevelOfEducation New(Enums.LevelOfEducation? levelOfEducation, int score, bool isBlank = false)
        {
            return new LevelOfEducation(levelOfEducation, score, isBlank);
        }

        /// <summary>
        /// The as cast yields null for null or any other type, so both return false, and Score and
        /// IsBlank play no part in the comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            var levelOfEducation = obj as LevelOfEducation;
            return levelOfEducation != null && Value == levelOfEducation.Value;
        }

        public override int GetHashCode()
        {
            // A nullable with no value returns 0 from GetHashCode, so NotSpecified hashes without
            // throwing and stays consistent with Equals.
            return Value.GetHashCode();
        }

        public static readonly LevelOfEducation NotSpecified = New(null, 0, true);
        public static readonly LevelOfEducation SecondaryHighSchool = New(Enums.LevelOfEducation.Secondary, 0);
        public static readonly LevelOfEducation BachelorDegree = New(Enums.LevelOfEducation.BachelorDegree, 3);
        public static readonly LevelOfEducation MasterDegree = New(Enums.LevelOfEducation.MasterDegree, 4);
        public static readonly LevelOfEducation Doctorate = New(Enums.LevelOfEducation.DoctorDegree, 5);

        /// <summary>
        /// The obsolete members still map to enum values but score 0, so they add nothing to a
        /// score.
        /// </summary>
        [Obsolete]
        public static readonly LevelOfEducation HighSchool = New(Enums.LevelOfEducation.HighSchool, 0);
        [Obsolete]
        public static readonly LevelOfEducation UndergraduateDegree = New(Enums.LevelOfEducation.UndergraduateDegree, 0);
        [Obsolete]
        public static readonly LevelOfEducation PostgraduateDegree = New(Enums.LevelOfEducation.PostgraduateDegree, 0);
        [Obsolete]
        public static readonly LevelOfEducation NoneOfTheAbove = New(Enums.LevelOfEducation.NoneOfTheAbove, 0);
    }
}
