/*
 * Defines feature names as string constants. nameof makes each value equal to its own identifier,
 * so Blotter holds "Blotter", and renaming a constant also changes the string it holds.
 */
namespace Common.Domain.Features
{
    public static class Features
    {
        public const string Blotter = nameof(Blotter);
        public const string Copy = nameof(Copy);
        public const string TestTools = nameof(TestTools);
        public const string Chart = nameof(Chart);
        public const string Settings = nameof(Settings);
        public const string ModifyPosition = nameof(ModifyPosition);
        public const string FundsManagement = nameof(FundsManagement);
        public const string ProfileManagement = nameof(ProfileManagement);
    }
}
