/*
 * Tests FixedIntervalPositioning and its Tymp subclasses. PositioningBase.Load rebuilds an axis
 * from the Type attribute written by Save. The tests also check how positions are laid out from
 * Min, Max and Interval, how StartValue sets their direction, and how the subclasses snap their
 * ends and interval.
 */
using System;
using Ixtador.Spirit.DataStructures;
using Xunit;

namespace Ixtador.Tests
{
    public class PositioningTests
    {
        [Fact]
        public void SavedPositioningLoadsBackWithTheSamePositions()
        {
            // The axis runs from -1 to 2 by 0.5; Precision 1 matches the single decimal of 0.5.
            var saved = new FixedIntervalPositioning(-1, 2, 0.5);
            var element = TestFiles.NewElement("Axis");
            saved.Save(element);

            var loaded = PositioningBase.Load(element);

            Assert.IsType<FixedIntervalPositioning>(loaded);
            Assert.Equal(saved.Positions, loaded.Positions);
            Assert.Equal(1, ((FixedIntervalPositioning)loaded).Precision);
        }

        [Fact]
        public void ElementWithoutTypeThrowsAndUnknownTypeGivesNull()
        {
            // An element with no Type attribute throws, while an unrecognised Type name returns
            // null.
            Assert.Throws<Exception>(() => PositioningBase.Load(TestFiles.NewElement("Axis")));
            Assert.Null(PositioningBase.Load(TestFiles.Element("<Axis Type=\"LogPositioning\" />")));
        }

        [Fact]
        public void EveryTypeLoadsAsFixedInterval()
        {
            // Each subclass saves a type that loads back as exactly FixedIntervalPositioning,
            // keeping Min, Max and Interval.
            foreach (var saved in new FixedIntervalPositioning[] { new TympTickPositioning(-400, 200), new TympLabelPositioning(0, 3) })
            {
                var element = TestFiles.NewElement("Axis");
                saved.Save(element);
                var loaded = Assert.IsType<FixedIntervalPositioning>(PositioningBase.Load(element));
                Assert.Equal(saved.Min, loaded.Min);
                Assert.Equal(saved.Max, loaded.Max);
                Assert.Equal(saved.Interval, loaded.Interval);
            }
        }

        [Fact]
        public void PositionsRunFromTheStartEnd()
        {
            var axis = new FixedIntervalPositioning(-1, 1, 0.5);
            // -1 to 1 by 0.5 gives five positions, and Intervals reports that count of positions
            // rather than the four gaps.
            Assert.Equal(new[] { -1, -0.5, 0, 0.5, 1 }, axis.Positions);
            Assert.Equal(5, axis.Intervals);
            Assert.Equal(1, axis.Precision);

            // Setting StartValue to the upper end reverses the order. Setting a value that is
            // neither end, such as 0, makes it read back as -1.
            axis.StartValue = 1;
            Assert.Equal(new[] { 1, 0.5, 0, -0.5, -1 }, axis.Positions);
            axis.StartValue = 0;
            Assert.Equal(-1, axis.StartValue);

            // 0 to 1 by 0.3 gives four positions (0, 0.3, 0.6, 0.9), and a zero interval gives
            // none.
            Assert.Equal(4, new FixedIntervalPositioning(0, 1, 0.3).Intervals);
            Assert.Empty(new FixedIntervalPositioning(0, 1, 0).Positions);
        }

        [Fact]
        public void TympTickSnapsAWideSpan()
        {
            // A -400..200 span gets an interval of 60, with Min moved down to -420 and Max to 180.
            var tick = new TympTickPositioning(-400, 200);
            Assert.Equal(60, tick.Interval);
            Assert.Equal(-420, tick.Min);
            Assert.Equal(180, tick.Max);
        }

        [Fact]
        public void TympLabelRoundsASmallMinUp()
        {
            // For 0.3..1.0 the interval is 0.2 and Min rounds up from 0.3 to 0.4, compared to ten
            // decimals.
            var label = new TympLabelPositioning(0.3, 1.0);
            Assert.Equal(0.2, label.Interval);
            Assert.Equal(0.4, label.Min, 10);
            Assert.Equal(1, label.Precision);
        }
    }
}
