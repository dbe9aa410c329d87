namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// A view, fragment or list item that declares bindings against its view model; its binding
    /// behavior calls <see cref="Prebind"/> with each view model and then has it fill a binding set.
    /// </summary>
    public interface IBindable<TViewModel>
    {
        TViewModel DataContext { get; set; }

        void CreateBindings(IBindingSet bindingSet);

        BindMode Prebind(TViewModel viewModel);
    }
}
