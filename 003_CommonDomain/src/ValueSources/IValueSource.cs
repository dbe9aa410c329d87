using System;
using Common.Domain.Application.Events;

namespace Common.Domain.ValueSources
{
    /// <summary>
    /// A value that can change; listeners learn of a change through <see cref="Invalidated"/> or
    /// <see cref="InvalidatedEvent"/> and then read <see cref="Value"/> again.
    /// </summary>
    public interface IValueSource<out TValue>
    {
        TValue Value { get; }

        event Action Invalidated;

        IEvent<IInvalidatedEventListener> InvalidatedEvent { get; }
    }

    /// <summary>Listens to a value source's invalidation.</summary>
    public interface IInvalidatedEventListener
    {
        void OnInvalidated();
    }

    /// <summary>A value source that keeps its value up to date as soon as its input changes; its owner disposes it.</summary>
    public interface IEagerValueSource<out TValue> : IValueSource<TValue>, IDisposable
    {
    }

    /// <summary>A value source made for one dependant, which disposes it.</summary>
    public interface IValueSourcePerDependency<out TValue> : IValueSource<TValue>, IDisposable
    {
    }

    /// <summary>A value source whose value is set from outside.</summary>
    public interface IVariableValueSource<TValue> : IValueSource<TValue>
    {
        void SetValue(TValue value);
    }

    public interface IVariableValueSourceFactory
    {
        IVariableValueSource<TValue> Create<TValue>(TValue initialValue = default);
    }

    public interface IConstantValueSourceFactory
    {
        IValueSourcePerDependency<TValue> Create<TValue>(TValue value);
    }

    public interface IBooleanAndValueSourceFactory
    {
        IValueSourcePerDependency<bool> CreateDisposing(params IValueSourcePerDependency<bool>[] valueSources);

        IValueSourcePerDependency<bool> Create(params IValueSource<bool>[] valueSources);
    }

    /// <summary>The digits of the deposit asset, kept up to date.</summary>
    public interface IDepositAssetDigitsEagerValueSource : IEagerValueSource<int>, IDisposable
    {
    }

    /// <summary>The name of the deposit asset, kept up to date.</summary>
    public interface IDepositAssetNameEagerValueSource : IEagerValueSource<string>, IDisposable
    {
    }

    /// <summary>Whether the trading account is a limited risk account, kept up to date.</summary>
    public interface IIsLimitedRiskAccountEagerValueSource : IEagerValueSource<bool>, IDisposable
    {
    }
}
