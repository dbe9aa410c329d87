namespace Common.Domain.TestInstrumentation
{
    /// <summary>
    /// Makes the object support logging new object creation and finalization to the memory monitor service 
    /// </summary>
    public class MemoryTrackingObject
    {
        /// <summary>
        /// Constructor
        /// </summary>
        protected MemoryTrackingObject()
        {
            // Registration happens in the base constructor, so every derived instance is counted
            // before its own constructor runs.
            Common.Domain.MemoryProfiling.MemoryMonitorService.Add(this);
        }

        /// <summary>
        /// Finalizer
        /// </summary>
        ~MemoryTrackingObject()
        {
            // Runs only when the garbage collector finalizes the object; the call takes no
            // argument, so it can only lower a count, not identify which instance went away.
            Common.Domain.MemoryProfiling.MemoryMonitorService.Remove();
        }
    }
}
