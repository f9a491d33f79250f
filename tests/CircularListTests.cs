/*
 * Unit tests for CircularList's cursor movement and its ValueChanged count, and for the Priority
 * ordering of TestType values.
 */
using System;
using Ixtador.Imp.Common.Enums;
using Ixtador.Spirit.DataStructures;
using Xunit;

namespace Ixtador.Tests
{
    public class CircularListTests
    {
        [Fact]
        public void CurrentFailsBeforeSetTo()
        {
            var list = new CircularList<int> { 1, 2, 3 };
            // Current throws until SetTo has placed the cursor.
            Assert.Throws<NullReferenceException>(() => list.Current);
        }

        [Fact]
        public void NextWrapsAndPeeksDoNotMove()
        {
            var list = new CircularList<int> { 1, 2, 3 };
            int changes = 0;
            list.ValueChanged += () => changes++;

            // With items 1, 2, 3 and the cursor on 3, PeekNext wraps to 1 and PeekPrevious is 2.
            // Next moves onto 1, after which PeekPrevious wraps back to 3. changes ends at 2, from
            // SetTo and Next; peeks and reads of Current add nothing.
            list.SetTo(3);
            Assert.Equal(1, list.PeekNext);
            Assert.Equal(2, list.PeekPrevious);
            Assert.Equal(3, list.Current);
            Assert.Equal(1, list.Next);
            Assert.Equal(1, list.Current);
            Assert.Equal(3, list.PeekPrevious);
            Assert.Equal(2, changes);
        }
    }

    public class TestTypePriorityTests
    {
        [Fact]
        public void ReflexFirstThenTympanometryThenUnlisted()
        {
            // Both reflex types shown here get 0 and Tympanometry 5. ReflexDecay ranks above 5,
            // after Tympanometry, and a type with no listed priority, such as MultiHz, gets 100.
            Assert.Equal(0, TestType.ReflexFixedIntensity.Priority());
            Assert.Equal(0, TestType.ReflexGrowth.Priority());
            Assert.Equal(5, TestType.Tympanometry.Priority());
            Assert.True(TestType.Tympanometry.Priority() < TestType.ReflexDecay.Priority());
            Assert.Equal(100, TestType.MultiHz.Priority());
        }
    }
}
