/*
 * Covers the performance measurer, its backtrace formatting, the exception hash and the
 * stack-frame parser. A measure opened while another is open becomes its child, and all of them
 * sit under one root made by Start. A child's level is reported upward through LevelWithChildren,
 * while OwnLevel keeps the measure's own level.
 */
using System;
using System.Linq;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Core.Framework.Extension.Implementation.Application.Exceptions;
using Xunit;

namespace App.Tests.Framework
{
    public class InstrumentationTests
    {
        [Fact]
        public void Nested_measures_form_a_tree_whose_backtrace_is_indented_per_parent()
        {
            var measurer = new PerformanceMeasurer();
            // Before Start nothing is recorded, and the call hands back the shared empty
            // disposable.
            Assert.Same(Core.Framework.Extension.Disposables.EmptyDisposable.Instance, measurer.Measure("before start"));

            measurer.Start();
            using (measurer.Measure("Load"))
            using (measurer.Measure("Init", PerformanceEventLevel.Critical))
            {
            }

            var root = measurer.GetRootMeasures().Single();
            var load = root.InnerMeasures.Single();
            var init = load.InnerMeasures.Single();
            Assert.Equal("Load", load.Name);
            Assert.False(init.IsActive);
            Assert.Equal(PerformanceEventLevel.Critical, load.LevelWithChildren);
            Assert.Equal(PerformanceEventLevel.Info, load.OwnLevel);

            var backtrace = new PerformanceMeasuresFormattingService().FormatBacktrace(init);
            // The backtrace runs from the given measure up to the root, each parent one space
            // deeper and marked with ∟. The final line break leaves an empty last element.
            Assert.Equal(new[] { "Init", " ∟Load", "  ∟" + root.Name, "" }, backtrace.Split(Environment.NewLine));
        }

        [Fact]
        public void Hash_of_an_exception_ignores_its_wrapper_and_obfuscated_names_become_tokens()
        {
            static Exception Thrown()
            {
                try { throw new InvalidOperationException("inner"); }
                catch (Exception e) { return e; }
            }

            var inner = Thrown();
            var service = NumericHashService.Create();

            // An outer exception wrapping the inner one gives the same hash as the inner exception
            // alone.
            Assert.Equal(service.CalculateHashCode(inner), service.CalculateHashCode(new Exception("outer", inner)));
            // The hash is a decimal string of at most eight digits.
            Assert.True(uint.Parse(service.CalculateHashCode(inner)) <= 99999999);

            var parser = new StackTraceParser();
            // A frame with names like a.bc.d comes back named M with its parameter types kept,
            // while a frame with readable names keeps its full name.
            var signature = parser.ExtractMethodSignature("   at a.bc.d(String s)", true);
            Assert.Equal("M", signature.Name);
            Assert.Equal(new[] { "String" }, signature.Parameters);
            Assert.Equal("Core.Domain.Run", parser.ExtractMethodSignature("   at Core.Domain.Run(String s)", true).Name);
        }
    }
}
