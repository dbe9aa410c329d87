using System;
using Core.Container.Creation;

namespace Core.Container.Build
{
    /// <summary>
    /// Static extension class used to register instances within builder.
    /// </summary>
    public static class ContainerBuilderExtensions
    {
        /// <summary>
        /// Registers possibly IDispoable instance, which is reused each time.
        /// </summary>
        public static IRegistrationBuilder RegisterSingleInstance(
                this IContainerBuilder containerBuilder, 
                Type implementorType, 
                Owned owned = Owned.ByLifetimeScope) =>
            containerBuilder.RegisterSingleInstance(implementorType, new ReflectionDependencyFactory(implementorType), owned);

        /// <summary>
        /// Registers possibly IDispoable instance, which is reused each time.
        /// </summary>
        public static IRegistrationBuilder RegisterSingleInstance<T>(this IContainerBuilder containerBuilder, Owned owned = Owned.ByLifetimeScope) where T : class =>
            RegisterSingleInstance(containerBuilder, typeof(T), owned);
        
        /// <summary>
        /// Registers possibly IDispoable instance, which is reused each time.
        /// </summary>
        public static IRegistrationBuilder RegisterSingleInstance<T>(
                this IContainerBuilder containerBuilder, 
                Func<IComponentContext, T> factory, 
                Owned owned = Owned.ByLifetimeScope) where T : class =>
            containerBuilder.RegisterSingleInstance(typeof(T), new DelegateDependencyFactory(factory), owned);

        /// <summary>
        /// Registers possibly IDispoable instance, which is reused each time and resolvable by self.
        /// </summary>
        public static IRegistrationBuilder RegisterSingleInstanceAsSelf<TImplementor>(this IContainerBuilder containerBuilder) where TImplementor : class =>
            containerBuilder
               .RegisterSingleInstance<TImplementor>()
               .AsSelf();
                
        /// <summary>
        /// Registers possibly IDispoable instance, which is reused each time and resolvable by <typeparamref name="TInterface1"/>.
        /// </summary>
        public static IRegistrationBuilder RegisterSingleInstance<TImplementor, TInterface1>(this IContainerBuilder containerBuilder) 
            where TImplementor : class, TInterface1
            where TInterface1 : class =>
            containerBuilder
               .RegisterSingleInstance<TImplementor>()
               .As<TInterface1>();
        
        /// <summary>
        /// Registers possibly IDispoable instance, which is reused each time and resolvable by <typeparamref name="TInterface1"/> or <typeparamref name="TInterface2"/>.
        /// </summary>
        public static IRegistrationBuilder RegisterSingleInstance<TImplementor, TInterface1, TInterface2>(this IContainerBuilder containerBuilder)
            where TImplementor : class, TInterface1, TInterface2
            where TInterface1 : class
            where TInterface2 : class =>
            containerBuilder
               .RegisterSingleInstance<TImplementor>()
               .As<TInterface1>().As<TInterface2>();
        
        /// <summary>
        /// Registers possibly IDispoable instance, which is reused each time and resolvable by
        /// <typeparamref name="TInterface1"/> or <typeparamref name="TInterface2"/> or <typeparamref name="TInterface3"/>.
        /// </summary>
        public static IRegistrationBuilder RegisterSingleInstance<TImplementor, TInterface1, TInterface2, TInterface3>(this IContainerBuilder containerBuilder)
            where TImplementor : class, TInterface1, TInterface2, TInterface3
            where TInterface1 : class
            where TInterface2 : class
            where TInterface3 : class =>
            containerBuilder
               .RegisterSingleInstance<TImplementor>()
               .As<TInterface1>().As<TInterface2>().As<TInterface3>();
        
        /// <summary>
        /// Registers possibly IDispoable instance, which is reused each time and resolvable by
        /// <typeparamref name="TInterface1"/> or <typeparamref name="TInterface2"/> or <typeparamref name="TInterface3"/>
        /// or <typeparamref name="TInterface4"/>.
        /// </summary>
        public static IRegistrationBuilder RegisterSingleInstance<TImplementor, TInterface1, TInterface2, TInterface3, TInterface4>(this IContainerBuilder containerBuilder)
            where TImplementor : class, TInterface1, TInterface2, TInterface3, TInterface4
            where TInterface1 : class
            where TInterface2 : class
            where TInterface3 : class
            where TInterface4 : class =>
            containerBuilder
               .RegisterSingleInstance<TImplementor>()
               .As<TInterface1>().As<TInterface2>().As<TInterface3>().As<TInterface4>();
        
        /// <summary>
        /// Registers possibly IDispoable instance, which is reused each time and resolvable by
        /// <typeparamref name="TInterface1"/> or <typeparamref name="TInterface2"/> or <typeparamref name="TInterface3"/>
        /// or <typeparamref name="TInterface4"/> or <typeparamref name="TInterface5"/>.
        /// </summary>
        public static IRegistrationBuilder RegisterSingleInstance<TImplementor, TInterface1, TInterface2, TInterface3, TInterface4, TInterface5>(this IContainerBuilder containerBuilder)
            where TImplementor : class, TInterface1, TInterface2, TInterface3, TInterface4, TInterface5
            where TInterface1 : class
            where TInterface2 : class
            where TInterface3 : class
            where TInterface4 : class
            where TInterface5 : class =>
            containerBuilder
               .RegisterSingleInstance<TImplementor>()
               .As<TInterface1>().As<TInterface2>().As<TInterface3>().As<TInterface4>().As<TInterface5>();

        /// <summary>
        /// Registers transient instance, which is created on each resolve.
        /// </summary>
        public static IRegistrationBuilder RegisterInstancePerDependency<T>(this IContainerBuilder containerBuilder) where T : class =>
            RegisterInstancePerDependency(containerBuilder, typeof (T));

        /// <summary>
        /// Register a transient instance method
        /// </summary>
        public static IRegistrationBuilder RegisterInstancePerDependency(this IContainerBuilder containerBuilder, Type implementorType) =>
            containerBuilder.RegisterInstancePerDependency(implementorType, new ReflectionDependencyFactory(implementorType));

        /// <summary>
        /// Registers a transient instance method using a creation delegate.
        /// </summary>
        public static IRegistrationBuilder RegisterInstancePerDependency<T>(this IContainerBuilder containerBuilder, Func<IComponentContext, T> factory) where T : class =>
            containerBuilder.RegisterInstancePerDependency(typeof(T), new DelegateDependencyFactory(factory));

        /// <summary>
        /// Registers transient instance, which is created on each resolve. That instance is resolvable by self.
        /// </summary>
        public static IRegistrationBuilder RegisterInstancePerDependencyAsSelf<TImplementor>(this IContainerBuilder containerBuilder) where TImplementor : class =>
            containerBuilder
               .RegisterInstancePerDependency<TImplementor>()
               .AsSelf();

        /// <summary>
        /// Registers transient instance, which is created on each resolve. That instance is resolvable by <typeparamref name="TInterface1"/>.
        /// </summary>
        public static IRegistrationBuilder RegisterInstancePerDependency<TImplementor, TInterface1>(this IContainerBuilder containerBuilder)
            where TInterface1 : class
            where TImplementor : class, TInterface1 =>
            containerBuilder
               .RegisterInstancePerDependency<TImplementor>()
               .As<TInterface1>();
        
        /// <summary>
        /// Registers transient instance, which is created on each resolve. That instance is resolvable by <typeparamref name="TInterface1"/>.
        /// </summary>
        public static IRegistrationBuilder RegisterInstancePerDependency<TImplementor, TInterface1>(this IContainerBuilder containerBuilder, Func<IComponentContext, TImplementor> instanceFactory) 
            where TInterface1 : class
            where TImplementor : class, TInterface1 =>
            containerBuilder
               .RegisterInstancePerDependency(instanceFactory)
               .As<TInterface1>();

        /// <summary>
        /// Registers transient instance, which is created on each resolve. That instance is resolvable by <typeparamref name="TInterface1"/> or <typeparamref name="TInterface2"/>.
        /// </summary>
        public static IRegistrationBuilder RegisterInstancePerDependency<TImplementor, TInterface1, TInterface2>(this IContainerBuilder containerBuilder)
            where TImplementor : class, TInterface1, TInterface2
            where TInterface1 : class
            where TInterface2 : class =>
            containerBuilder
               .RegisterInstancePerDependency<TImplementor>()
               .As<TInterface1>().As<TInterface2>();
        
        /// <summary>
        /// Registers transient instance, which is created on each resolve. That instance is resolvable by <typeparamref name="TInterface1"/>
        /// or <typeparamref name="TInterface2"/> or <typeparamref name="TInterface3"/>.
        /// </summary>        
        public static IRegistrationBuilder RegisterInstancePerDependency<TImplementor, TInterface1, TInterface2, TInterface3>(this IContainerBuilder containerBuilder)
            where TImplementor : class, TInterface1, TInterface2, TInterface3
            where TInterface1 : class
            where TInterface2 : class
            where TInterface3 : class =>
            containerBuilder
               .RegisterInstancePerDependency<TImplementor>()
               .As<TInterface1>().As<TInterface2>().As<TInterface3>();
        
        /// <summary>
        /// Registers transient instance, which is created on each resolve. That instance is resolvable by <typeparamref name="TInterface1"/>
        /// or <typeparamref name="TInterface2"/> or <typeparamref name="TInterface3"/> or <typeparamref name="TInterface4"/>.
        /// </summary>
        public static IRegistrationBuilder RegisterInstancePerDependency<TImplementor, TInterface1, TInterface2, TInterface3, TInterface4>(this IContainerBuilder containerBuilder)
            where TImplementor : class, TInterface1, TInterface2, TInterface3, TInterface4
            where TInterface1 : class
            where TInterface2 : class
            where TInterface3 : class
            where TInterface4 : class =>
            containerBuilder
               .RegisterInstancePerDependency<TImplementor>()
               .As<TInterface1>().As<TInterface2>().As<TInterface3>().As<TInterface4>();
        
        /// <summary>
        /// Registers transient instance, which is created on each resolve. That instance is resolvable by <typeparamref name="TInterface1"/>
        /// or <typeparamref name="TInterface2"/> or <typeparamref name="TInterface3"/> or <typeparamref name="TInterface4"/>, or <typeparamref name="TInterface5"/>.
        /// </summary>
        public static IRegistrationBuilder RegisterInstancePerDependency<TImplementor, TInterface1, TInterface2, TInterface3, TInterface4, TInterface5>(this IContainerBuilder containerBuilder)
            where TImplementor : class, TInterface1, TInterface2, TInterface3, TInterface4, TInterface5
            where TInterface1 : class
            where TInterface2 : class
            where TInterface3 : class
            where TInterface4 : class
            where TInterface5 : class =>
            containerBuilder
               .RegisterInstancePerDependency<TImplementor>()
               .As<TInterface1>().As<TInterface2>().As<TInterface3>().As<TInterface4>().As<TInterface5>();

        /// <summary>
        /// Registers instance that will be reused per lifetime scope, but resolved by reflection.
        /// </summary>
        public static IRegistrationBuilder RegisterInstancePerLifetimeScope<TImplementor>(this IContainerBuilder containerBuilder)
            where TImplementor : class =>
            containerBuilder.RegisterInstancePerLifetimeScope(typeof(TImplementor));
        
        /// <summary>
        /// Registers instance that will be reused per lifetime scope, but resolved by reflection and resolvable by <typeparamref name="TInterface1"/>.
        /// </summary>
        public static IRegistrationBuilder RegisterInstancePerLifetimeScope<TImplementor, TInterface1>(this IContainerBuilder containerBuilder)
            where TImplementor : class, TInterface1
            where TInterface1 : class =>
            containerBuilder
                .RegisterInstancePerLifetimeScope<TImplementor>()
                .As<TInterface1>();
        
        /// <summary>
        /// Registers instance that will be reused per lifetime scope, but resolved by reflection and resolvable by <typeparamref name="TInterface1"/>
        /// or <typeparamref name="TInterface2"/>.
        /// </summary>
        public static IRegistrationBuilder RegisterInstancePerLifetimeScope<TImplementor, TInterface1, TInterface2>(this IContainerBuilder containerBuilder)
            where TImplementor : class, TInterface1, TInterface2
            where TInterface1 : class
            where TInterface2 : class =>
            containerBuilder
                .RegisterInstancePerLifetimeScope<TImplementor>()
                .As<TInterface1>().As<TInterface2>();
        
        /// <summary>
        /// Same as RegisterSingleInstance but registers instance as all 2 interfaces.
        /// </summary>
        public static IRegistrationBuilder RegisterSingleInstance<TImplementor, TInterface1, TInterface2>(this IContainerBuilder containerBuilder, Func<IComponentContext, TImplementor> implementorFactory) 
            where TInterface1 : class
            where TInterface2 : class
            where TImplementor : class, TInterface1, TInterface2 =>
            containerBuilder.RegisterSingleInstance(implementorFactory).As<TInterface1>().As<TInterface2>();
        
        /// <summary>
        /// Same as RegisterSingleInstance but registers instance as 1 interface.
        /// </summary>
        public static IRegistrationBuilder RegisterSingleInstance<TImplementor, TInterface1>(this IContainerBuilder containerBuilder, Func<IComponentContext, TImplementor> implementorFactory)  
            where TInterface1 : class
            where TImplementor : class, TInterface1 =>
            containerBuilder.RegisterSingleInstance(implementorFactory).As<TInterface1>();

        /// <summary>
        /// Same as RegisterSingleInstance but registers instance as all 3 interfaces.
        /// </summary>
        public static IRegistrationBuilder RegisterSingleInstance<TImplementor, TInterface1, TInterface2, TInterface3>(this IContainerBuilder containerBuilder, Func<IComponentContext, TImplementor> implementorFactory) 
            where TInterface1 : class
            where TInterface2 : class
            where TInterface3 : class
            where TImplementor : class, TInterface1, TInterface2, TInterface3 =>
            containerBuilder.RegisterSingleInstance(implementorFactory).As<TInterface1>().As<TInterface2>().As<TInterface3>();
        
        /// <summary>
        /// Registers possibly IDispoable instance, which is reused each time.
        /// </summary>
        public static void RegisterSingleInstance<TInterface1, TInterface2, TInterface3>(this IContainerBuilder builder, Func<IComponentContext, object> factoryFunction) 
            where TInterface1 : class
            where TInterface2 : class
            where TInterface3 : class =>
            builder.RegisterSingleInstance(factoryFunction).As<TInterface1>().As<TInterface2>().As<TInterface3>();
    }
}
