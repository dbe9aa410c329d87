// Stand-in for Mono.Android's Java.Lang.Reflect.Method: calls the managed method behind a Java method.
using System.Reflection;

namespace Java.Lang.Reflect
{
	public sealed class Method : Java.Lang.Object
	{
		readonly MethodInfo method;
		internal Method(MethodInfo method) { this.method = method; }
		public string Name => method.Name;
		public Java.Lang.Object Invoke(Java.Lang.Object obj, params Java.Lang.Object[] args) => method.Invoke(obj, args) as Java.Lang.Object;
	}
}
