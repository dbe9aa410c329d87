/*
 * Declares the type the C# compiler needs for init-only setters on target frameworks that do not
 * ship it.
 */
using System.ComponentModel;

namespace System.Runtime.CompilerServices
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class IsExternalInit
	{
	}
}
