using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Binding.Core;

namespace Core.Binding.BindingContext
{
    /// <summary>
    /// Binding context that hands a new data context to its bindings on a worker task, so a large
    /// binding set does not hold up the thread that sets the data context.
    /// </summary>
    public class MvxTaskBasedBindingContext : MvxBindingContext
    {
        public MvxTaskBasedBindingContext() : base(null)
        {
        }

        protected override void ApplyDataContext(object dataContext, IReadOnlyList<IDataContextConsumer> bindings)
        {
            Task.Run(() => base.ApplyDataContext(dataContext, bindings));
        }
    }
}
