/*
 * Generic factories for one to seven arguments that on each Create call resolve a matching Func
 * delegate from the IComponentContext they were given and call it with the arguments, returning
 * its result. Nothing is resolved at construction, so the context has to stay usable for as long
 * as the factory is used.
 */
using System;
using System.Diagnostics;
using Core.Container;

namespace Core.Framework.Extension.Implementation.Autofac
{
    /// <summary>
    /// The one-argument factory; unlike the other six classes it has no DebuggerStepThrough, so the
    /// debugger steps into its Create.
    /// </summary>
    public class Factory<TParameter, TResult> : IFactory<TParameter, TResult>
    {
        private readonly IComponentContext _context;

        public Factory(IComponentContext context) => _context = context;

        /// <summary>
        /// Resolves Func&lt;TParameter, TResult&gt; on every call, so each call gets whatever
        /// delegate the context returns at that moment; anything the context throws reaches the
        /// caller, as there is no catch.
        /// </summary>
        public TResult Create(TParameter parameter)
        {
            var createExport = _context.Resolve<Func<TParameter, TResult>>();
            return createExport(parameter);
        }
    }

    /// <summary>
    /// DebuggerStepThrough makes the debugger step over this class's code instead of into it.
    /// </summary>
    [DebuggerStepThrough]
    public class Factory<TParameter1, TParameter2, TResult> : IFactory<TParameter1, TParameter2, TResult>
    {
        private readonly IComponentContext _context;

        public Factory(IComponentContext context) => _context = context;

        /// <summary>
        /// Arguments are passed by position, so with two parameters of the same type the caller's
        /// order decides which one the created object gets.
        /// </summary>
        public TResult Create(TParameter1 parameter1, TParameter2 parameter2)
        {
            var createExport = _context.Resolve<Func<TParameter1, TParameter2, TResult>>();
            return createExport(parameter1, parameter2);
        }
    }

    /// <summary>
    /// Three-argument form; like the others, it holds only the context and no cached delegate.
    /// </summary>
    [DebuggerStepThrough]
    public class Factory<TParameter1, TParameter2, TParameter3, TResult> : IFactory<TParameter1, TParameter2, TParameter3, TResult>
    {
        private readonly IComponentContext _context;

        public Factory(IComponentContext context) => _context = context;

        /// <summary>
        /// The delegate type is chosen by all three type arguments plus TResult, so a Func with any
        /// other parameter types is not what this call resolves.
        /// </summary>
        public TResult Create(TParameter1 parameter1, TParameter2 parameter2, TParameter3 parameter3)
        {
            var createExport = _context.Resolve<Func<TParameter1, TParameter2, TParameter3, TResult>>();
            return createExport(parameter1, parameter2, parameter3);
        }
    }

    /// <summary>
    /// Four-argument form, also marked DebuggerStepThrough.
    /// </summary>
    [DebuggerStepThrough]
    public class Factory<TParameter1, TParameter2, TParameter3, TParameter4, TResult> : IFactory<TParameter1, TParameter2, TParameter3, TParameter4, TResult>
    {
        private readonly IComponentContext _context;

        public Factory(IComponentContext context) => _context = context;

        /// <summary>
        /// Resolution and invocation happen together on every call; the resolved delegate is not
        /// kept between calls.
        /// </summary>
        public TResult Create(TParameter1 parameter1, TParameter2 parameter2, TParameter3 parameter3, TParameter4 parameter4)
        {
            var createExport = _context.Resolve<Func<TParameter1, TParameter2, TParameter3, TParameter4, TResult>>();
            return createExport(parameter1, parameter2, parameter3, parameter4);
        }
    }

    /// <summary>
    /// Five-argument form with the same resolve-then-invoke pattern.
    /// </summary>
    [DebuggerStepThrough]
    public class Factory<TParameter1, TParameter2, TParameter3, TParameter4, TParameter5, TResult> : IFactory<TParameter1, TParameter2, TParameter3, TParameter4, TParameter5, TResult>
    {
        private readonly IComponentContext _context;

        public Factory(IComponentContext context) => _context = context;

        /// <summary>
        /// The five arguments go to the delegate in declaration order, unchanged.
        /// </summary>
        public TResult Create(TParameter1 parameter1, TParameter2 parameter2, TParameter3 parameter3, TParameter4 parameter4, TParameter5 parameter5)
        {
            var createExport = _context.Resolve<Func<TParameter1, TParameter2, TParameter3, TParameter4, TParameter5, TResult>>();
            return createExport(parameter1, parameter2, parameter3, parameter4, parameter5);
        }
    }

    /// <summary>
    /// Six-argument form, marked DebuggerStepThrough like the others from two arguments up.
    /// </summary>
    [DebuggerStepThrough]
    public class Factory<TParameter1, TParameter2, TParameter3, TParameter4, TParameter5, TParameter6, TResult> : IFactory<TParameter1, TParameter2, TParameter3, TParameter4, TParameter5, TParameter6, TResult>
    {
        private readonly IComponentContext _context;

        public Factory(IComponentContext context) => _context = context;

        /// <summary>
        /// Resolves the six-parameter Func from the context each time before invoking it.
        /// </summary>
        public TResult Create(TParameter1 parameter1, TParameter2 parameter2, TParameter3 parameter3, TParameter4 parameter4, TParameter5 parameter5, TParameter6 parameter6)
        {
            var createExport = _context.Resolve<Func<TParameter1, TParameter2, TParameter3, TParameter4, TParameter5, TParameter6, TResult>>();
            return createExport(parameter1, parameter2, parameter3, parameter4, parameter5, parameter6);
        }
    }

    /// <summary>
    /// Seven arguments, the largest arity among these classes.
    /// </summary>
    [DebuggerStepThrough]
    public class Factory<TParameter1, TParameter2, TParameter3, TParameter4, TParameter5, TParameter6, TParameter7, TResult> : IFactory<TParameter1, TParameter2, TParameter3, TParameter4, TParameter5, TParameter6, TParameter7, TResult>
    {
        private readonly IComponentContext _context;

        public Factory(IComponentContext context) => _context = context;

        /// <summary>
        /// Resolves the seven-parameter Func and passes the arguments to it in order, returning its
        /// result.
        /// </summary>
        public TResult Create(TParameter1 parameter1, TParameter2 parameter2, TParameter3 parameter3, TParameter4 parameter4, TParameter5 parameter5, TParameter6 parameter6, TParameter7 parameter7)
        {
            var createExport = _context.Resolve<Func<TParameter1, TParameter2, TParameter3, TParameter4, TParameter5, TParameter6, TParameter7, TResult>>();
            return createExport(parameter1, parameter2, parameter3, parameter4, parameter5, parameter6, parameter7);
        }
    }
}
