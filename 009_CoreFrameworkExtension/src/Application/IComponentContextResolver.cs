namespace Core.Framework.Extension.Application
{
	using Core.Container;
	using global::System;

	/// <summary>
	/// Defines mechanism for getting components.
	/// </summary>
	public interface IComponentContextResolver
	{
		/// <summary>
		/// Resolve component by type.
		/// </summary>
		/// <typeparam name="TService">Component type.</typeparam>
		/// <returns>Resolved object.</returns>
		TService Resolve<TService>();

		/// <summary>
		/// Resolve component by type and parameter.
		/// </summary>
		/// <typeparam name="TService">Component type.</typeparam>
		/// <param name="parameter">Constructor parameter.</param>
		/// <returns>Resolved object.</returns>
		TService Resolve<TService>(Parameter parameter);

		/// <summary>
		/// Resolve component by type and parameters.
		/// </summary>
		/// <typeparam name="TService">Component type.</typeparam>
		/// <param name="parameters">Constructor parameters.</param>
		/// <returns>Resolved object.</returns>
		TService Resolve<TService>(params Parameter[] parameters);

		/// <summary>
		/// Resolve component by type.
		/// </summary>
		/// <param name="serviceType">Component type.</param>
		/// <returns>Resolved object.</returns>
		object Resolve(Type serviceType);

		/// <summary>
		/// Resolves an instance of the specified type from the current component context.
		/// </summary>
		/// <typeparam name="TService">The type of the instance to be resolved from the context.</typeparam>
		/// <returns>A new instance of the specified type.</returns>
		/// <remarks>Creates the (lifetime-)required metadata in the scope.</remarks>
		TService Create<TService>();
	}
}
