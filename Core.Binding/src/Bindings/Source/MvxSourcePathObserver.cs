/*
 * Turns a source lambda into something that can be read, watched and sometimes written against an
 * untyped data context. The constructor compiles the lambda to a getter that takes object and
 * collects every member path that starts at the parameter. SetSource subscribes to PropertyChanged
 * on each notifying object along those paths. When one of them reports the member read from it,
 * the observer resubscribes, since the chain may now hold other objects, and calls the change
 * callback. GetValue walks the path by reflection when the body is a plain member chain and uses
 * the compiled getter otherwise; SetValue writes only through such a chain.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using Core.Binding.Converters;
using Core.Binding.Extensions;

namespace Core.Binding.Bindings.Source
{
    /// <summary>
    /// Reads a source expression such as <c>vm =&gt; vm.Menu.IsOpened</c> against the data context and
    /// reports when any object along its member paths raises PropertyChanged for the next member.
    /// A plain member path can also be written back (two-way bindings).
    /// </summary>
    internal sealed class MvxSourcePathObserver : IDisposable
    {
        /// <summary>
        /// Guards _source and the subscriptions across SetSource, Dispose and the change handlers;
        /// GetValue and SetValue read _source without it.
        /// </summary>
        private readonly object _sync = new object();
        private readonly Func<object, object> _getter;
        private readonly List<MemberInfo[]> _paths;
        /// <summary>
        /// Set only when the whole body is a member chain from the parameter: vm =&gt;
        /// vm.Menu.IsOpened gives [Menu, IsOpened], vm =&gt; vm gives an empty path, and vm =&gt;
        /// vm.A + vm.B gives null.
        /// </summary>
        private readonly MemberInfo[] _writablePath;
        private readonly List<MemberInfo[]> _indexedPaths;
        private readonly Action _changed;
        private readonly List<(INotifyPropertyChanged Source, PropertyChangedEventHandler Handler)> _subscriptions =
            new List<(INotifyPropertyChanged, PropertyChangedEventHandler)>();
        private object _source;

        public MvxSourcePathObserver(LambdaExpression expression, Action changed)
        {
            _changed = changed;
            var parameter = expression.Parameters[0];
            // The getter takes object and casts it to the lambda's parameter type, so a data
            // context of another type fails with a cast error that is not caught.
            var objectParameter = Expression.Parameter(typeof(object), "source");
            var body = new ParameterReplacer(parameter, Expression.Convert(objectParameter, parameter.Type)).Visit(expression.Body);
            _getter = Expression.Lambda<Func<object, object>>(Expression.Convert(body, typeof(object)), objectParameter).Compile();

            var collector = new PathCollector(parameter);
            // For example, vm => vm.A.B + vm.C collects [A, B] and [C]; the prefix [A] is not
            // added, because subscribing along [A, B] already covers vm.
            collector.Visit(expression.Body);
            _paths = collector.Paths;
            _indexedPaths = collector.IndexedPaths;
            _writablePath = PathCollector.TryGetPath(expression.Body, parameter, out var path) ? path : null;
        }

        public void SetSource(object source)
        {
            lock (_sync)
            {
                _source = source;
                // Resubscribing drops the old context's handlers first; no change is reported
                // here.
                Resubscribe();
            }
        }

        /// <summary>
        /// <see cref="BindingConstant.UnsetValue"/> when there is no source or a member on the way is null.
        /// </summary>
        public object GetValue()
        {
            var source = _source;
            if (source == null)
            {
                return BindingConstant.UnsetValue;
            }

            // When the path is plain, a null on the way gives UnsetValue, but a null final value
            // is returned as null; for example, a null Menu gives UnsetValue, while a null
            // Menu.IsOpened gives null.
            if (_writablePath != null)
            {
                var current = source;
                foreach (var member in _writablePath)
                {
                    if (current == null)
                    {
                        return BindingConstant.UnsetValue;
                    }
                    current = GetMemberValue(member, current);
                }
                return current;
            }

            try
            {
                // Any NullReferenceException inside the compiled expression reads as UnsetValue;
                // other exceptions propagate.
                return _getter(source);
            }
            catch (NullReferenceException)
            {
                return BindingConstant.UnsetValue;
            }
        }

        public void SetValue(object value)
        {
            // An empty path (vm => vm) and non-member expressions cannot be written, so the call
            // is ignored.
            if (_writablePath == null || _writablePath.Length == 0)
            {
                return;
            }

            var owner = _source;
            // Walks to the owner of the last member and stops early at a null.
            for (var i = 0; i < _writablePath.Length - 1 && owner != null; i++)
            {
                owner = GetMemberValue(_writablePath[i], owner);
            }

            if (owner == null)
            {
                return;
            }

            // Only writable properties and fields take a value, converted to the member's type by
            // MakeSafeValue; a read-only property is left unchanged.
            switch (_writablePath[_writablePath.Length - 1])
            {
                case PropertyInfo property when property.CanWrite:
                    property.SetValue(owner, property.PropertyType.MakeSafeValue(value));
                    break;
                case FieldInfo field:
                    field.SetValue(owner, field.FieldType.MakeSafeValue(value));
                    break;
            }
        }

        public void Dispose()
        {
            lock (_sync)
            {
                // With the source null, a handler that is already running returns without calling
                // the change callback.
                _source = null;
                Unsubscribe();
            }
        }

        private void Resubscribe()
        {
            Unsubscribe();
            // Each notifying object on a path is watched for the member read from it: for
            // vm.Menu.IsOpened, vm is watched for "Menu" and vm.Menu for "IsOpened". The final
            // value itself is not watched.
            foreach (var path in _paths)
            {
                var current = _source;
                foreach (var member in path)
                {
                    if (current == null)
                    {
                        break;
                    }

                    if (current is INotifyPropertyChanged notifying)
                    {
                        var name = member.Name;
                        // name is a fresh local on each step, so each handler checks its own
                        // member.
                        PropertyChangedEventHandler handler = (sender, args) => OnPropertyChanged(name, args.PropertyName);
                        notifying.PropertyChanged += handler;
                        _subscriptions.Add((notifying, handler));
                    }

                    current = GetMemberValue(member, current);
                }
            }

            // An indexer's value (e.g. vm.Errors[name]) changes when its owner raises "Item[]".
            foreach (var path in _indexedPaths)
            {
                // Walks the whole path to the indexer's owner, reading through a null as null
                // instead of stopping, and watches that owner for "Item[]".
                var current = _source;
                foreach (var member in path)
                    current = current == null ? null : GetMemberValue(member, current);
                if (current is INotifyPropertyChanged notifying)
                {
                    PropertyChangedEventHandler handler = (sender, args) => OnPropertyChanged("Item[]", args.PropertyName);
                    notifying.PropertyChanged += handler;
                    _subscriptions.Add((notifying, handler));
                }
            }
        }

        private void Unsubscribe()
        {
            foreach (var (source, handler) in _subscriptions)
            {
                source.PropertyChanged -= handler;
            }
            _subscriptions.Clear();
        }

        private void OnPropertyChanged(string memberName, string changedName)
        {
            // A null or empty name means all properties changed and always passes; any other name
            // must match the watched member.
            if (!string.IsNullOrEmpty(changedName) && changedName != memberName)
            {
                return;
            }

            lock (_sync)
            {
                if (_source == null)
                {
                    return;
                }
                // The chain may have changed: if vm.Menu was replaced, the old Menu's handler is
                // removed and the new Menu is watched.
                Resubscribe();
            }
            // Called after the lock is released.
            _changed();
        }

        /// <summary>
        /// Member expressions reach only properties and fields, so anything that is not a property
        /// is read as a field.
        /// </summary>
        private static object GetMemberValue(MemberInfo member, object owner)
        {
            return member is PropertyInfo property ? property.GetValue(owner) : ((FieldInfo)member).GetValue(owner);
        }

        private sealed class ParameterReplacer : ExpressionVisitor
        {
            private readonly ParameterExpression _parameter;
            private readonly Expression _replacement;

            public ParameterReplacer(ParameterExpression parameter, Expression replacement)
            {
                _parameter = parameter;
                _replacement = replacement;
            }

            /// <summary>
            /// Swaps the lambda's own parameter for the cast object parameter, so the body compiles
            /// against object.
            /// </summary>
            protected override Expression VisitParameter(ParameterExpression node) => node == _parameter ? _replacement : node;
        }

        /// <summary>
        /// Collects every member path that starts at the lambda's parameter.
        /// </summary>
        private sealed class PathCollector : ExpressionVisitor
        {
            private readonly ParameterExpression _parameter;

            public PathCollector(ParameterExpression parameter)
            {
                _parameter = parameter;
            }

            public List<MemberInfo[]> Paths { get; } = new List<MemberInfo[]>();

            /// <summary>The paths to objects whose indexer the expression reads.</summary>
            public List<MemberInfo[]> IndexedPaths { get; } = new List<MemberInfo[]>();

            protected override Expression VisitMethodCall(MethodCallExpression node)
            {
                // An indexer read such as vm.Errors[name] is a get_Item call; the path to its
                // owner, [Errors], is recorded, and the base visit then also adds vm.Errors to
                // Paths.
                if (node.Method.Name == "get_Item" && node.Object != null && TryGetPath(node.Object, _parameter, out var path))
                    IndexedPaths.Add(path);
                return base.VisitMethodCall(node);
            }

            protected override Expression VisitMember(MemberExpression node)
            {
                if (TryGetPath(node, _parameter, out var path))
                {
                    Paths.Add(path);
                    // Returning without visiting the children keeps the chain's prefixes out of
                    // Paths.
                    return node;
                }
                // A member that is not rooted at the parameter, such as a static one or a captured
                // variable, is searched further for rooted chains.
                return base.VisitMember(node);
            }

            public static bool TryGetPath(Expression expression, ParameterExpression parameter, out MemberInfo[] path)
            {
                var members = new List<MemberInfo>();
                var current = StripConvert(expression);
                while (current is MemberExpression member)
                {
                    // Built from the outside in, inserting at the front, so the path reads from
                    // the parameter outward.
                    members.Insert(0, member.Member);
                    // A static member has no owner expression, which ends the walk at null and
                    // makes the result false.
                    current = member.Expression == null ? null : StripConvert(member.Expression);
                }

                path = members.ToArray();
                // path is filled even when false is returned; callers use it only on true.
                return current == parameter;
            }

            private static Expression StripConvert(Expression expression)
            {
                // Convert and TypeAs are skipped, so (object)vm.Count or vm.Item as T still forms
                // a path.
                while (expression is UnaryExpression unary && (unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.TypeAs))
                {
                    expression = unary.Operand;
                }
                return expression;
            }
        }
    }
}
