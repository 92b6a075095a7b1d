/*
 * Checks the Tensors types with xUnit facts. Tensor keeps its components in one flat row-major
 * array, sized by a list of per-dimension sizes. Matrix and Voxels give two- and three-axis access
 * to such a tensor, and Interpolator spreads evenly spaced points between two ends. The facts
 * trace the index arithmetic with small shapes such as 2 by 3 by 4, whose strides are 12, 4 and 1.
 * They also check that the Map helpers keep the shape and visit cells in index order. The first
 * fact shows that a colour grid and a centre grid of the same shape line up by index.
 */
using System.Collections.Generic;
using System.Linq;
using Tensors;
using Xunit;

namespace Tests
{
    public class TensorsTests
    {
        [Fact]
        public void ColorGridGivesOneColourPerBlockInTheOrderOfTheBlockCentres()
        {
            // As ColorPickerCore.Initialize builds the cube: 8 blocks a side, centres -1..1 and
            // colours 0..1, where index i in both grids is the same block.
            Voxels<double[]> centres = Voxels.InterpolateVoxels(new Interpolator(-1, 1, 7), new Interpolator(-1, 1, 7), new Interpolator(-1, 1, 7));
            Interpolator colour = new Interpolator(0, 1, 7);
            Voxels<double[]> colours = Voxels.InterpolateVoxels(colour, colour, colour);

            // Seven segments give eight points per axis, so the cube has 8 x 8 x 8 = 512 cells.
            Assert.Equal(512, colours.tensor.TotalComponents);
            Assert.Equal(new[] { 8, 8, 8 }, new[] { colours.TotalX, colours.TotalY, colours.TotalZ });
            // Cell 0 takes the start of every axis and cell 511 takes the end of every axis.
            Assert.Equal(new[] { 0.0, 0.0, 0.0 }, colours.Components[0]);
            Assert.Equal(new[] { 1.0, 1.0, 1.0 }, colours.Components[511]);

            // With z changing fastest, GetIndex(7, 0, 0) is 7 x 64 = 448. The same index in the
            // centre grid is the block at x = 1, y = z = -1.
            int red = colours.GetIndex(7, 0, 0);
            Assert.Equal(new[] { 1.0, 0.0, 0.0 }, colours.Components[red]);
            Assert.Equal(new[] { 1.0, -1.0, -1.0 }, centres.Components[red]);
            // Index 7 is x = y = 0, z = 7, so only the third component is at its end: blue in the
            // colour grid and z = 1 in the centre grid.
            Assert.Equal(new[] { 0.0, 0.0, 1.0 }, colours.Components[7]);
            Assert.Equal(new[] { -1.0, -1.0, 1.0 }, centres.Components[7]);
        }

        [Fact]
        public void ComponentIndexIsRowMajor()
        {
            int[] sizes = { 2, 3, 4 };
            // Trace: the strides for sizes 2, 3, 4 are 12, 4 and 1, so 1 x 12 + 2 x 4 + 3 = 23.
            // The next three lines check each stride on its own.
            Assert.Equal(23, Tensor.ComponentIndex(new[] { 1, 2, 3 }, sizes));
            Assert.Equal(12, Tensor.ComponentIndex(new[] { 1, 0, 0 }, sizes));
            Assert.Equal(4, Tensor.ComponentIndex(new[] { 0, 1, 0 }, sizes));
            Assert.Equal(1, Tensor.ComponentIndex(new[] { 0, 0, 1 }, sizes));
        }

        [Fact]
        public void TensorSetsAndGetsByIndexAndCopiesItsSizes()
        {
            int[] sizes = { 2, 3, 4 };
            Tensor<string> tensor = new Tensor<string>(sizes);
            // The total is still 2 x 3 x 4 = 24 afterwards, so the tensor does not follow later
            // changes to the caller's array.
            sizes[0] = 5;

            Assert.Equal(24, tensor.TotalComponents);
            Assert.Equal(3, tensor.Dimensions);
            tensor.SetComponent(new[] { 1, 2, 3 }, "last");
            Assert.Equal("last", tensor.GetComponent(new[] { 1, 2, 3 }));
            // The flat array holds the value at row-major index 23, the same cell that
            // GetComponent reads.
            Assert.Equal("last", tensor.components[23]);

            // No dimensions gives the empty product, 1, and any zero size makes the total 0.
            Assert.Equal(1, Tensor.TotalComponentsFromDimensionSizes(new int[0]));
            Assert.Equal(0, Tensor.TotalComponentsFromDimensionSizes(new[] { 3, 0 }));
        }

        [Fact]
        public void IndexTensorListsEveryIndexInRowMajorOrder()
        {
            int[] sizes = { 2, 3, 4 };
            Tensor<int[]> indexes = Tensor.IndexTensor(sizes);

            Assert.Equal(24, indexes.components.Length);
            Assert.Equal(new[] { 0, 0, 0 }, indexes.components[0]);
            Assert.Equal(new[] { 0, 0, 1 }, indexes.components[1]);
            Assert.Equal(new[] { 0, 1, 0 }, indexes.components[4]);
            Assert.Equal(new[] { 1, 2, 3 }, indexes.components[23]);
            // Each listed index must map back to its own position, so IndexTensor and
            // ComponentIndex agree on every cell.
            for (int k = 0; k < indexes.components.Length; k++)
            {
                Assert.Equal(k, Tensor.ComponentIndex(indexes.components[k], sizes));
            }
        }

        [Fact]
        public void TensorMapKeepsTheShape()
        {
            Tensor<int> tensor = new Tensor<int>(new[] { 2, 3 });
            tensor.components = Enumerable.Range(0, 6).ToArray();

            Tensor<int> doubled = Tensor.Map(tensor, x => x * 2);
            Assert.Equal(new[] { 2, 3 }, doubled.componentsPerDimension);
            // The result gets its own sizes array instead of sharing the input's.
            Assert.NotSame(tensor.componentsPerDimension, doubled.componentsPerDimension);
            Assert.Equal(new[] { 0, 2, 4, 6, 8, 10 }, doubled.components);
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, Tensor.Map(tensor, 1, (x, y) => x + y).components);
            // The inputs are added cell by cell: 0 + 0, 1 + 2, 2 + 4 and so on.
            Assert.Equal(new[] { 0, 3, 6, 9, 12, 15 }, Tensor.Map(tensor, doubled, (x, y) => x + y).components);
        }

        [Fact]
        public void MatrixIsARowMajorViewThatSharesItsTensor()
        {
            Tensor<int> tensor = new Tensor<int>(new[] { 3, 4 });
            Matrix<int> matrix = new Matrix<int>(tensor);

            // Row-major with 4 columns: 2 x 4 + 1 = 9.
            Assert.Equal(9, matrix.GetIndex(2, 1));
            matrix.SetComponent(2, 1, 7);
            // The write shows up in the wrapped tensor's array, so the matrix reads and writes
            // that array in place.
            Assert.Equal(7, tensor.components[9]);
            Assert.Equal(7, matrix.GetComponent(2, 1));
            Assert.Equal(3, matrix.TotalRows);
            Assert.Equal(4, matrix.TotalColumns);

            List<string> calls = new List<string>();
            Matrix<string> filled = Matrix.Map(2, 2, (u, v) => { calls.Add(u + "" + v); return u + "" + v; });
            // The generator runs once per cell, row by row, with the column changing fastest.
            Assert.Equal(new[] { "00", "01", "10", "11" }, calls);
            Assert.Equal(calls, filled.Components);

            Assert.Equal(new[] { 1, 1, 1, 1 }, Matrix.Map(Matrix.Map(2, 2, (u, v) => 0), x => x + 1).Components);
            // Each label is parsed as a number, so "10" becomes 10, and then 0 is added.
            Assert.Equal(new[] { 0, 1, 10, 11 }, Matrix.Map(filled, 0, (x, y) => int.Parse(x) + y).Components);
            // y[1] is the column character, appended to the label: "01" + '1' = "011".
            Assert.Equal(new[] { "000", "011", "100", "111" }, Matrix.Map(filled, filled, (x, y) => x + y[1]).Components);
        }

        [Fact]
        public void VoxelsIsAnXyzViewWithZFastest()
        {
            Voxels<int> voxels = new Voxels<int>(2, 3, 4);
            // The strides are the same as for a 2, 3, 4 tensor: 1 x 12 + 2 x 4 + 3 = 23.
            Assert.Equal(23, voxels.GetIndex(1, 2, 3));
            voxels.SetComponent(1, 2, 3, 5);
            Assert.Equal(5, voxels.Components[23]);
            Assert.Equal(5, voxels.GetComponent(1, 2, 3));

            Voxels<int> numbered = Voxels.Map(2, 3, 4, (u, v, w) => u * 100 + v * 10 + w);
            Assert.Equal(123, numbered.Components[23]);
            Assert.Equal(1, numbered.Components[1]);
            Assert.Equal(124, Voxels.Map(numbered, x => x + 1).Components[23]);
            // Cell 23 holds 5 in voxels and 123 in numbered, which gives 128.
            Assert.Equal(128, Voxels.Map(voxels, numbered, (x, y) => x + y).Components[23]);
            Assert.Equal(133, Voxels.Map(numbered, 10, (x, y) => x + y).Components[23]);
        }

        [Fact]
        public void InterpolateGivesSegmentsPlusOnePointsWithBothEnds()
        {
            // Four segments give five points with both ends included, spaced 0.25 apart.
            Assert.Equal(new[] { 0, 0.25, 0.5, 0.75, 1 }, Interpolator.Interpolate(new Interpolator(0, 1, 4)));

            Interpolator defaults = new Interpolator();
            double[] points = Interpolator.Interpolate(defaults);
            Assert.Equal(11, points.Length);
            Assert.Equal(defaults.TotalPoints, points.Length);
            // The ends are compared to 12 decimal places, which allows for rounding in the
            // computed points.
            Assert.Equal(-0.5, points[0], 12);
            Assert.Equal(0.5, points[10], 12);
        }

        [Fact]
        public void InterpolateWithNoSegmentsGivesTheMidpoint()
        {
            // With zero segments, the single point is the middle of 2 and 6.
            Assert.Equal(new[] { 4.0 }, Interpolator.Interpolate(new Interpolator(2, 6, 0)));
        }

        [Fact]
        public void InterpolateTensorAndMatrixHoldOnePointPerAxisInEachCell()
        {
            Tensor<double[]> square = Interpolator.InterpolateTensor(2, new Interpolator(0, 1, 2));
            Assert.Equal(new[] { 3, 3 }, square.componentsPerDimension);
            // Cell (1, 2) takes point 1 of the first axis and point 2 of the second, which are 0.5
            // and 1.0.
            Assert.Equal(new[] { 0.5, 1.0 }, square.GetComponent(new[] { 1, 2 }));

            // One segment gives 2 rows and two segments give 3 columns. Cell (1, 1) pairs 1.0 with
            // the middle point of the second axis, 15.0.
            Matrix<double[]> matrix = Matrix.InterpolateMatrix(new Interpolator(0, 1, 1), new Interpolator(10, 20, 2));
            Assert.Equal(2, matrix.TotalRows);
            Assert.Equal(3, matrix.TotalColumns);
            Assert.Equal(new[] { 1.0, 15.0 }, matrix.GetComponent(1, 1));
        }
    }
}
