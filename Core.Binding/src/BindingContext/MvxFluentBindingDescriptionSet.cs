using System;
using System.Collections.Generic;

namespace Core.Binding.BindingContext
{
    /// <summary>
    /// The bindings an owner (activity, fragment, view) declares against its view model type;
    /// <see cref="Apply"/> makes them and hands them to the owner's binding context, which passes
    /// its data context on to them.
    /// </summary>
    public class MvxFluentBindingDescriptionSet<TOwningTarget, TSource> where TOwningTarget : class, IMvxBindingContextOwner
    {
        private readonly TOwningTarget _owner;
        private readonly List<Func<Core.IDataContextConsumer>> _descriptions = new List<Func<Core.IDataContextConsumer>>();

        public MvxFluentBindingDescriptionSet(TOwningTarget owner)
        {
            _owner = owner;
        }

        /// <summary>The activity, fragment or view whose bindings these are.</summary>
        public TOwningTarget Owner => _owner;

        public MvxFluentBindingDescription<TChildTarget, TSource> Bind<TChildTarget>(TChildTarget target) where TChildTarget : class
        {
            var description = new MvxFluentBindingDescription<TChildTarget, TSource>(target);
            _descriptions.Add(description.CreateBinding);
            return description;
        }

        public void Apply()
        {
            var bindingContext = _owner.BindingContext;
            foreach (var createBinding in _descriptions)
            {
                bindingContext.RegisterBinding(createBinding());
            }
            _descriptions.Clear();
        }
    }

    public class BindingDescriptionSet<TOwningTarget, TSource> : MvxFluentBindingDescriptionSet<TOwningTarget, TSource>
        where TOwningTarget : class, IMvxBindingContextOwner
    {
        public BindingDescriptionSet(TOwningTarget owner) : base(owner)
        {
        }
    }
}
