/*
 * Exported memento factory that creates an instance of the requested type through Activator,
 * timing each creation.
 */
namespace Common.Domain.Persistence.Initialization
{
    using System;

    using Core.Container.Attributes;
    using Core.Framework.Extension.Application.Instrumentation.Performance;

    [Export(typeof(IMementoFactory))]
    public class MementoFactory : IMementoFactory
    {
        public object Create(Type type)
        {
            // The timing label carries the type name, and the measurement ends when the using
            // block disposes it.
            using (var junk = StartupPerformanceService.Instance.Measure("Create memento: " + type.Name))
            {
                return Activator.CreateInstance(type);
            }
        }
    }
}
