/*
 * Adapts a plain delegate to IInvalidatedEventListener, so each invalidation notification runs the
 * supplied action.
 */
using System;
using Common.Domain.ValueSources;

namespace Common.Domain.Account
{
   public class InvalidatedEventListener : IInvalidatedEventListener
   {
      private readonly Action _action;
      public InvalidatedEventListener(Action action)
      {
         // Stored unchecked; a null action fails only later, when OnInvalidated invokes it.
         _action = action;
      }

      public void OnInvalidated()
      {
         _action.Invoke();
      }
   }
}
