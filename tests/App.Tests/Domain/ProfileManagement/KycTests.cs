/*
 * Checks KYC risk scoring: a profile's score is the sum of its answers' scores, answer wrappers
 * score and compare by their chosen value, and one enum has a label. Profiles are DispatchProxy
 * instances of IKycProfile that answer from a dictionary keyed by getter method name.
 */
using System.Collections.Generic;
using System.Reflection;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.ProfileManagement;
using Common.Domain.ProfileManagement.EnumExtensions;
using Common.Domain.ProfileManagement.EnumWrappers;
using Xunit;
using EmploymentStatusEnum = Common.Domain.ProfileManagement.Enums.EmploymentStatus;
using AnnualIncomeEnum = Common.Domain.ProfileManagement.Enums.AnnualIncome;

namespace App.Tests.Domain.ProfileManagement
{
    public class KycTests
    {
        [Fact]
        public void RiskScoreAddsTheScoresOfTheAnsweredQuestions()
        {
            // Keys are getter method names, since reading a proxied property arrives as a call to
            // its get_ method.
            var profile = Profile.With(new Dictionary<string, object>
            {
                ["get_EmploymentStatus"] = new EmploymentStatus(EmploymentStatusEnum.SelfEmployed),
                ["get_AnnualIncome"] = new AnnualIncome(AnnualIncomeEnum.Range7),
                ["get_HoldInvestmentQuestion"] = HoldInvestmentQuestion.Between3To5Years,
                ["get_ExpectedDepositQuestion"] = ExpectedDepositQuestion.More100001,
            });

            // 17 is the four answers' scores added; a profile with no answers gets null or a
            // default for every question and scores 0.
            Assert.Equal(5 + 4 + 3 + 5, new KycProfileManagementRiskScoringProvider().CalculateScore(profile));
            Assert.Equal(0, new KycProfileManagementRiskScoringProvider().CalculateScore(Profile.With(new Dictionary<string, object>())));
        }

        [Fact]
        public void AnswerScoresFollowTheChosenValue()
        {
            Assert.Equal(5, new EmploymentStatus(EmploymentStatusEnum.Employed).Score);
            Assert.Equal(0, new EmploymentStatus(EmploymentStatusEnum.Retired).Score);
            Assert.Equal(2, new AnnualIncome(AnnualIncomeEnum.Range2).Score);
            Assert.Equal(0, new AnnualIncome(AnnualIncomeEnum.Range4).Score);
            Assert.True(AnnualIncome.NotSpecified.IsBlank);
            Assert.Equal(0, AnnualIncome.NotSpecified.Score);
            // Equality looks at the value only, not at the blank flag.
            Assert.Equal(new AnnualIncome(null), AnnualIncome.NotSpecified);
            Assert.NotEqual(new AnnualIncome(AnnualIncomeEnum.Range2), new AnnualIncome(AnnualIncomeEnum.Range3));
        }

        [Fact]
        public void TheStudentEmploymentStatusHasALabel()
        {
            Assert.Equal("Student", EmploymentStatusEnum.Student.ToText());
        }

        /// <summary>A KYC profile that answers the getters named in a dictionary and null (or 0) for the rest.</summary>
        public class Profile : DispatchProxy
        {
            private Dictionary<string, object> _answers;

            /// <summary>
            /// DispatchProxy.Create builds a generated subclass of Profile that implements
            /// IKycProfile, so the result can be cast back to Profile to give it its answers.
            /// </summary>
            public static IKycProfile With(Dictionary<string, object> answers)
            {
                var profile = Create<IKycProfile, Profile>();
                ((Profile)(object)profile)._answers = answers;
                return profile;
            }

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                // An answered getter returns the stored object as is, so its type must fit the
                // getter's return type.
                if (_answers.TryGetValue(targetMethod.Name, out var answer))
                    return answer;
                // Unanswered getters with non-nullable value types get their default, such as 0
                // for an int or an enum's zero value; reference types, nullable types and void get
                // null.
                return targetMethod.ReturnType.IsValueType && targetMethod.ReturnType != typeof(void) && System.Nullable.GetUnderlyingType(targetMethod.ReturnType) == null
                    ? System.Activator.CreateInstance(targetMethod.ReturnType)
                    : null;
            }
        }
    }
}
