namespace Common.Domain.Protection.StopLoss
{
    /// <summary>
    /// None is 0, so it is also the default value.
    /// </summary>
    public enum StopLossState
    {
        None, // visible for the first time or after removing. Default state.
        Disabled, // visible for the first time but protection settings are disabled on the server side.
        FullAccess //visible for the first time or after removing of previous sl and full access to sl is in place
    }
}
