// Stand-in for Mono.Android's Android.Views.LayoutInflater: builds a view tree from the app's layout XML
// (Resources/layout/<name>.xml), by tag name: framework views (Android.Widget/Android.Views, AndroidX,
// Material) and the app's own views found by their [Register] name or full class name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
	[Register("android/view/LayoutInflater", DoNotGenerateAcw = true)]
	public class LayoutInflater : Java.Lang.Object
	{
		static readonly Dictionary<string, Type> viewTypes = new();
		static readonly string[] frameworkPrefixes = { "Android.Widget.", "Android.Webkit.", "Android.Views." };

		protected LayoutInflater(Context context) { Context = context; }
		public Context Context { get; }

		/// <summary>
		/// A null context gives null here; Android throws.
		/// </summary>
		public static LayoutInflater From(Context context) => context == null ? null : new LayoutInflater(context);

		public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);
		public View Inflate(int resource, ViewGroup root, bool attachToRoot)
		{
			var name = Context.Resources.GetResourceEntryName(resource);
			var file = Context.Resources.FindFile("layout", name) ?? throw new Android.Content.Res.Resources.NotFoundException($"layout/{name} (0x{resource:x})");
			var element = XDocument.Load(file).Root;
			if (element.Name.LocalName == "merge")
			{
				if (root == null || !attachToRoot) throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
				AddChildren(element, root);
				return root;
			}
			var view = CreateView(element, root);
			if (view is ViewGroup group) AddChildren(element, group);
			if (root != null && attachToRoot) { root.AddView(view); return root; }
			return view;
		}

		void AddChildren(XElement parent, ViewGroup group)
		{
			foreach (var e in parent.Elements())
			{
				var child = CreateView(e, group);
				if (child is ViewGroup g) AddChildren(e, g);
				group.AddView(child);
			}
		}

		View CreateView(XElement e, ViewGroup parent)
		{
			var name = e.Name.LocalName;
			// Every tag is taken as a view class here, so include, fragment, requestFocus and the
			// view class= form fail with InflateException; Android's inflater handles them.
			var type = FindViewType(name) ?? throw new InflateException($"Binary XML file: Error inflating class {name}");
			var attrs = new XmlAttributeSet(e, Context.Resources);
			var ctor = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
			var view = ctor != null ? (View)ctor.Invoke(new object[] { Context, attrs }) : (View)Activator.CreateInstance(type, Context);
			var id = attrs.GetAttributeResourceValue(Xml.AndroidNs, "id", View.NoId);
			if (id != View.NoId) view.Id = id;
			view.Visibility = attrs.GetAttributeValue(Xml.AndroidNs, "visibility") switch { "gone" => ViewStates.Gone, "invisible" => ViewStates.Invisible, _ => view.Visibility };
			// With no parent the view gets MarginLayoutParams here; Android leaves
			// LayoutParameters null on a view inflated without a root.
			view.LayoutParameters = parent != null ? parent.GenerateLayoutParams(attrs) : new ViewGroup.MarginLayoutParams(Context, attrs);
			return view;
		}

		/// <summary>Finds a view class by the tag name a layout gives it, in every loaded assembly.</summary>
		static Type FindViewType(string name)
		{
			lock (viewTypes)
			{
				if (viewTypes.TryGetValue(name, out var t)) return t;
				var all = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException ex) { return ex.Types.Where(x => x != null); } })
					.Where(x => typeof(View).IsAssignableFrom(x) && !x.IsAbstract).ToList();
				t = all.FirstOrDefault(x => x.GetCustomAttribute<RegisterAttribute>(false) is { DoNotGenerateAcw: false } r && (r.Name == name || r.Name.Replace('/', '.') == name))
					?? all.FirstOrDefault(x => string.Equals(x.FullName, name, StringComparison.OrdinalIgnoreCase))
					?? all.FirstOrDefault(x => x.GetCustomAttribute<RegisterAttribute>(false)?.Name.Replace('/', '.') == name)
					?? (name.Contains('.') ? null : all.FirstOrDefault(x => frameworkPrefixes.Any(p => x.FullName == p + name)));
				return viewTypes[name] = t;
			}
		}
	}

	public class InflateException : Java.Lang.RuntimeException
	{
		public InflateException(string message) : base(message) { }
	}
}
