/*
 * Result contract whose one member, Succeed, reports whether the promised work succeeded.
 */
using System.Diagnostics.CodeAnalysis;
using Core.Framework;

namespace Common.Domain.Promises
{
	public interface IPromiseResult
	{
		bool Succeed { get; }
	}
}
