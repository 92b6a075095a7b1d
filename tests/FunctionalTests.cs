/*
 * Checks the Functional helpers with xUnit facts. Maps builds new arrays or lists from counts,
 * generators or one or two inputs. ActionMaps runs an action on each element, Folds reduces
 * arrays, MatrixMaps works on two-dimensional arrays and nested lists, and ParallelMaps maps in
 * parallel. Each fact builds small inputs, calls a helper and compares the whole result with the
 * expected sequence. Together they pin down the length rules, the element order and which
 * exception each kind of short or bad input raises. The facts share no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Functional;
using Xunit;

namespace Tests
{
    public class FunctionalTests
    {
        [Fact]
        public void MapsGenerateOneNewInstancePerSlotAndCallGeneratorsInOrder()
        {
            // Distinct compares the three lists by reference, so a count of 3 shows that each slot
            // got its own instance and no list is shared.
            List<int>[] fresh = Maps.Map<List<int>>(3);
            Assert.Equal(3, fresh.Distinct().Count());
            Assert.Empty(Maps.Map<List<int>>(0));

            int calls = 0;
            // calls++ hands back the value it had before the increment, so getting 0, 1, 2 proves
            // the generator runs once per slot, first slot first.
            Assert.Equal(new[] { 0, 1, 2 }, Maps.Map(3, () => calls++));
            Assert.Equal(new[] { "aa", "aa" }, Maps.Map("a", 2, s => s + s));
            Assert.Equal(new[] { 5, 5 }, Maps.Map(2, 3, 2, (a, b) => a + b));
            // Given one value and no count, the result is a one-element array holding that value.
            Assert.Equal(new[] { 7 }, Maps.Map(7));
        }

        [Fact]
        public void MapsCopyArraysAndListsSoLaterChangesDoNotShow()
        {
            int[] array = { 1, 2 };
            // The result must be a new array: writing 9 into the source afterwards must leave the
            // copy at 1, 2.
            int[] arrayCopy = Maps.Map(array);
            array[0] = 9;
            Assert.Equal(new[] { 1, 2 }, arrayCopy);

            List<int> list = new List<int> { 1, 2 };
            List<int> listCopy = Maps.Map(list);
            // The same holds for lists: an item added to the source after the copy does not appear
            // in the copy.
            list.Add(3);
            Assert.Equal(new[] { 1, 2 }, listCopy);
        }

        [Fact]
        public void MapsTransformEachElementAndPairTwoInputsByIndex()
        {
            int[] numbers = { 1, 2, 3 };
            List<int> list = numbers.ToList();

            Assert.Equal(new[] { 2, 4, 6 }, Maps.Map(numbers, x => x * 2));
            // The single second value is passed along with every element: 1 + 10, 2 + 10 and 3 +
            // 10.
            Assert.Equal(new[] { 11, 12, 13 }, Maps.Map(numbers, 10, (x, y) => x + y));
            Assert.Equal(new[] { 2, 4, 6 }, Maps.Map(list, x => x * 2));
            Assert.Equal(new[] { 11, 12, 13 }, Maps.Map(list, 10, (x, y) => x + y));

            // The first input sets the length; the longer second one is cut.
            int[] longer = { 10, 20, 30, 40 };
            Assert.Equal(new[] { 11, 22, 33 }, Maps.Map(numbers, longer, (x, y) => x + y));
            Assert.Equal(new[] { 11, 22, 33 }, Maps.MapTwoArrays(numbers, longer, (x, y) => x + y));
            Assert.Equal(new[] { 11, 22, 33 }, Maps.Map(list, longer.ToList(), (x, y) => x + y));
            Assert.Equal(new[] { 11, 22, 33 }, Maps.MapTwoArrays(list, longer.ToList(), (x, y) => x + y));
        }

        [Fact]
        public void MapsThrowWhenTheSecondInputIsShorter()
        {
            int[] shorter = { 1 };
            // A second input shorter than the first fails once it is read past its end. Arrays
            // raise IndexOutOfRangeException and lists raise ArgumentOutOfRangeException.
            Assert.Throws<IndexOutOfRangeException>(() => Maps.Map(new[] { 1, 2 }, shorter, (x, y) => x + y));
            Assert.Throws<ArgumentOutOfRangeException>(() => Maps.Map(new List<int> { 1, 2 }, shorter.ToList(), (x, y) => x + y));
            // A negative count gives OverflowException, which C# raises when an array is created
            // with a negative size.
            Assert.Throws<OverflowException>(() => Maps.Map<object>(-1));
        }

        [Fact]
        public void ActionMapsVisitEveryElementInOrder()
        {
            List<string> seen = new List<string>();
            ActionMaps.Map(new[] { "a", "b" }, x => seen.Add(x));
            ActionMaps.Map(new[] { "c" }, "!", (x, y) => seen.Add(x + y));
            // Only d1 is seen: the first array sets the length, so the second value, 2, is never
            // visited.
            ActionMaps.MapTwoArrays(new[] { "d" }, new[] { 1, 2 }, (x, y) => seen.Add(x + y));
            ActionMaps.Map(new List<string> { "e" }, "?", (x, y) => seen.Add(x + y));
            ActionMaps.MapTwoArrays(new List<string> { "f" }, new List<int> { 3 }, (x, y) => seen.Add(x + y));
            Assert.Equal(new[] { "a", "b", "c!", "d1", "e?", "f3" }, seen);

            // The list overload reads Count on every pass, so items added by the action are
            // visited too.
            List<int> growing = new List<int> { 1 };
            // Trace: 1 adds 2, then 2 adds 3, then 3 adds nothing, so the loop stops at three
            // items.
            ActionMaps.Map(growing, x => { if (x < 3) growing.Add(x + 1); });
            Assert.Equal(new[] { 1, 2, 3 }, growing);

            Assert.Throws<IndexOutOfRangeException>(() => ActionMaps.MapTwoArrays(new[] { 1, 2 }, new[] { 1 }, (x, y) => { }));
        }

        [Fact]
        public void FoldFoldsLeftAndNeedsOneElement()
        {
            // This is a left fold: (1 - 2) - 3 = -4. A right fold would give 1 - (2 - 3) = 2.
            Assert.Equal(-4, Folds.Fold(new[] { 1, 2, 3 }, (a, b) => a - b));
            // A single element is returned as it is, and the throwing function shows it is never
            // called.
            Assert.Equal(5, Folds.Fold(new[] { 5 }, (a, b) => throw new InvalidOperationException()));
            // An empty array has no first element to start from, so the fold raises
            // IndexOutOfRangeException.
            Assert.Throws<IndexOutOfRangeException>(() => Folds.Fold(new int[0], (a, b) => a - b));
        }

        [Fact]
        public void FoldToSegmentsPairsNeighbours()
        {
            // Each neighbouring pair gives one value, so n elements give n - 1 results: 4 - 1 = 3
            // and 9 - 4 = 5.
            Assert.Equal(new[] { 3, 5 }, Folds.FoldToSegments(new[] { 1, 4, 9 }, (a, b) => b - a));
            Assert.Empty(Folds.FoldToSegments(new[] { 1 }, (a, b) => b - a));
            Assert.Empty(Folds.FoldToSegments(new int[0], (a, b) => b - a));
        }

        [Fact]
        public void BooleanFoldsAreAllFalseOnAnEmptyArray()
        {
            bool[] mixed = { false, true };
            bool[] allTrue = { true, true };
            bool[] allFalse = { false, false };
            bool[] empty = new bool[0];

            Assert.True(Folds.AnyTrue(mixed));
            Assert.False(Folds.AnyTrue(allFalse));
            Assert.True(Folds.AllTrue(allTrue));
            Assert.False(Folds.AllTrue(mixed));
            Assert.True(Folds.AnyFalse(mixed));
            Assert.False(Folds.AnyFalse(allTrue));
            Assert.True(Folds.AllFalse(allFalse));
            Assert.False(Folds.AllFalse(mixed));

            // Unlike LINQ's All, AllTrue and AllFalse also answer false when there are no
            // elements.
            Assert.False(Folds.AnyTrue(empty));
            Assert.False(Folds.AllTrue(empty));
            Assert.False(Folds.AnyFalse(empty));
            Assert.False(Folds.AllFalse(empty));
        }

        [Fact]
        public void MatrixMapsKeepTheShapeOfTwoDimensionalArrays()
        {
            int[,] matrix = { { 1, 2, 3 }, { 4, 5, 6 } };

            int[,] doubled = MatrixMaps.Map(matrix, x => x * 2);
            // Assert.Equal compares multidimensional arrays cell by cell and by shape, so the 2 by
            // 3 layout must survive the mapping.
            Assert.Equal(new[,] { { 2, 4, 6 }, { 8, 10, 12 } }, doubled);
            Assert.Equal(new[,] { { 11, 12, 13 }, { 14, 15, 16 } }, MatrixMaps.Map(matrix, 10, (x, y) => x + y));
            // doubled already holds twice each cell, so adding it to matrix triples every cell: 1
            // + 2 = 3 through 6 + 12 = 18.
            Assert.Equal(new[,] { { 3, 6, 9 }, { 12, 15, 18 } }, MatrixMaps.Map(matrix, doubled, (x, y) => x + y));
        }

        [Fact]
        public void MatrixMapsReadNestedListsToTheWidthOfRowZero()
        {
            List<List<int>> ragged = new List<List<int>> { new List<int> { 1, 2 }, new List<int> { 3, 4, 5 } };
            List<List<int>> expected = new List<List<int>> { new List<int> { 2, 4 }, new List<int> { 6, 8 } };

            // Row zero has two items, so the second row is cut to 3, 4 and its 5 is dropped.
            Assert.Equal(expected, MatrixMaps.Map(ragged, x => x * 2));
            Assert.Equal(expected, MatrixMaps.Map(ragged, 2, (x, y) => x * y));
            Assert.Equal(expected, MatrixMaps.Map(ragged, ragged, (x, y) => x + y));

            List<List<int>> shortSecondRow = new List<List<int>> { new List<int> { 1, 2 }, new List<int> { 3 } };
            // The width comes from row zero, so a shorter later row is indexed past its end. An
            // empty outer list has no row zero at all.
            Assert.Throws<ArgumentOutOfRangeException>(() => MatrixMaps.Map(shortSecondRow, x => x));
            Assert.Throws<ArgumentOutOfRangeException>(() => MatrixMaps.Map(new List<List<int>>(), x => x));
        }

        [Fact]
        public void ParallelMapsKeepInputOrder()
        {
            int[] inputs = Enumerable.Range(0, 1000).ToArray();
            // A thousand items give the parallel work room to finish out of order, yet the result
            // must still match the sequential Select.
            Assert.Equal(inputs.Select(x => x * x), ParallelMaps.Map(inputs, x => x * x));
        }
    }
}
