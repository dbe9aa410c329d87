/*
 * Thrown when a state is asked for a transition it does not allow.
 */
using System;

namespace Common.Domain.Symbols.Exchangers.States
{
	public class InvalidStateTransitionException : InvalidOperationException
	{
		public InvalidStateTransitionException() : base("Invalid state transition.")
		{
		}
	}
}
