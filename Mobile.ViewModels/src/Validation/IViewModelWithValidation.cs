namespace Mobile.ViewModels.Validation
{
    /// <summary>
    /// A view model whose input fields carry validation messages; the views show Errors[propertyName]
    /// under the field bound to that property.
    /// </summary>
    public interface IViewModelWithValidation
    {
        ValidationErrors Errors { get; }
    }
}
