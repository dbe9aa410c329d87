using System;

namespace Common.Domain.MemoryProfiling
{
	/// <summary>How many tracked objects of one type are alive, and where they were created.</summary>
	public class TypeSummary
	{
		public TypeSummary(Type type, int count, string[] stackTraces)
		{
			Type = type;
			Count = count;
			StackTraces = stackTraces;
		}

		public Type Type { get; }

		public int Count { get; }

		public string[] StackTraces { get; }
	}
}
