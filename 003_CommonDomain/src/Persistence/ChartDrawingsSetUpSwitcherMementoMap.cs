/*
 * Registers IsShown with the mapper under its own property name, using getter and setter lambdas
 * so the memento can be read and written.
 */
using Core.Mapper.Configuration;

namespace Common.Domain.Persistence
{
    public class ChartDrawingsSetUpSwitcherMementoMap : ClassMap<ChartDrawingsSetUpSwitcherMemento>
    {
        public ChartDrawingsSetUpSwitcherMementoMap()
        {
            Map(nameof(ChartDrawingsSetUpSwitcherMemento.IsShown), p => p.IsShown, (p, value) => p.IsShown = value);
        }
    }
}
