// Stand-in for Mono.Android's Java.Lang.Class and Java.Lang.Reflect.Field, answered from the managed peer types.
using System;
using System.Linq;
using System.Reflection;

namespace Java.Lang
{
	public sealed class Class : Object
	{
		readonly Type type;
		Class(Type type) { this.type = type; }
		public static Class FromType(Type type) => new Class(type);
		/// <summary>The Java name: the [Register] name in dotted form, else the managed full name.</summary>
		public string Name => NameOf(type);
		public static string NameOf(Type t) => t.GetCustomAttribute<Android.Runtime.RegisterAttribute>(false)?.Name.Replace('/', '.') ?? t.FullName;
		public static Class ForName(string className) => new Class(AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).Select(a => a.GetTypes().FirstOrDefault(t => NameOf(t) == className)).FirstOrDefault(t => t != null) ?? throw new ClassNotFoundException(className));
		public bool IsInstance(Object o) => o != null && type.IsInstanceOfType(o);
		public Java.Lang.Reflect.Field GetDeclaredField(string name) =>
			new Java.Lang.Reflect.Field(type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly)
				?? throw new NoSuchFieldException(name));
		/// <summary>The public method of that Java name (the managed name, first letter upper-cased) taking those parameter types.</summary>
		public Java.Lang.Reflect.Method GetMethod(string name, params Class[] parameterTypes) =>
			new Java.Lang.Reflect.Method(type.GetMethods().FirstOrDefault(m => string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase) && m.GetParameters().Length == parameterTypes.Length
				&& m.GetParameters().Select((p, i) => p.ParameterType.IsAssignableFrom(parameterTypes[i].type)).All(ok => ok)) ?? throw new NoSuchMethodException(name));
	}

	public class NoSuchMethodException : Exception { public NoSuchMethodException(string message) : base(message) { } }

	public class NoSuchFieldException : Exception { public NoSuchFieldException(string message) : base(message) { } }
	public class ClassNotFoundException : Exception { public ClassNotFoundException(string message) : base(message) { } }
}

namespace Java.Lang.Reflect
{
	public sealed class Field : Java.Lang.Object
	{
		readonly FieldInfo field;
		internal Field(FieldInfo field) { this.field = field; }
		public bool Accessible { get; set; }
		public Java.Lang.Object Get(Java.Lang.Object obj) => Check() ? Wrap(field.GetValue(obj)) : null;
		/// <summary>
		/// Only an Integer is unboxed, and only into an int field, while Java's Field.set unwraps
		/// any boxed primitive and widens it to the field's type.
		/// </summary>
		public void Set(Java.Lang.Object obj, Java.Lang.Object value) { if (Check()) field.SetValue(obj, value is Integer i && field.FieldType == typeof(int) ? (object)i.Value : value); }
		bool Check() => field.IsPublic || Accessible ? true : throw new Java.Lang.IllegalAccessException(field.Name);
		/// <summary>
		/// Values other than peers and ints come back as null here, whereas Java's Field.get boxes
		/// every primitive and returns any object.
		/// </summary>
		static Java.Lang.Object Wrap(object v) => v switch { Java.Lang.Object o => o, int i => new Integer(i), _ => null };
	}
}

namespace Java.Lang
{
	public class IllegalAccessException : Exception { public IllegalAccessException(string message) : base(message) { } }
}
