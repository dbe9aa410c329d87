namespace Core.Binding.Bindings.Target.Construction
{
    /// <summary>
    /// Makes the target binding for a view property named in a binding description.
    /// </summary>
    public interface IReflectionBasedTargetBindingFactory
    {
        IMvxTargetBinding CreateBinding(object target, string targetPropertyName);
    }
}
