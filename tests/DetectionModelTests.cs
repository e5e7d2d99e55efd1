/*
 * Tests that DetectionModel equality compares scalar values directly and array or list members by
 * reference, and that Deconstruct returns all thirteen constructor values in order.
 */
using System.Collections.Generic;
using Iron.BarCode.Extensions;
using IronSoftware.DetectionScorer;
using Xunit;

namespace Extensions.Tests
{
    public class DetectionModelTests
    {
        /// <summary>
        /// These arrays are static and shared so that separately built models hold the same
        /// instances, which reference equality requires.
        /// </summary>
        private static readonly int[] Sizes = { 640, 640 };
        private static readonly int[][][] Anchors = { new[] { new[] { 10, 13 } } };
        private static readonly int[] Strides = { 8, 16, 32 };
        private static readonly string[] Names = { "code" };
        private static readonly List<DetectionLabelKind> Kinds = new List<DetectionLabelKind> { DetectionLabelKind.Generic };

        /// <summary>
        /// Only the sizes array and the model type vary, so each test can change one member against
        /// otherwise identical models.
        /// </summary>
        private static DetectionModel Model(int[] sizes, DetectionModelType modelType)
        {
            return new DetectionModel(1, 2, 3, 4, sizes, Anchors, Strides, 0.5f, 0.25f, 0.125f, Names, Kinds, modelType);
        }

        [Fact]
        public void EqualValuesCompareEqualAndArraysCompareByReference()
        {
            DetectionModel model = Model(Sizes, DetectionModelType.V8Normal);
            DetectionModel same = Model(Sizes, DetectionModelType.V8Normal);

            Assert.True(model == same);
            Assert.Equal(model.GetHashCode(), same.GetHashCode());
            Assert.True(model == model.Clone());
            // Sizes.Clone() holds equal numbers in a new array, and that alone makes the models
            // unequal.
            Assert.True(model != Model((int[])Sizes.Clone(), DetectionModelType.V8Normal));
            // The model type takes part in equality.
            Assert.True(model != Model(Sizes, DetectionModelType.V5OBB));
            Assert.False((DetectionModel)null == model);
        }

        [Fact]
        public void Deconstruct_HandsBackEveryValue()
        {
            // The outputs come back in constructor order: four ints, sizes, anchors, strides,
            // three floats, names, kinds and the model type.
            Model(Sizes, DetectionModelType.V5OBB).Deconstruct(out int intA, out int intB, out int intC, out int intD, out int[] intArrayA, out int[][][] nestedIntArray, out int[] intArrayB, out float floatA, out float floatB, out float floatC, out string[] stringArray, out List<DetectionLabelKind> itemList, out DetectionModelType modelType);

            Assert.Equal(new[] { 1, 2, 3, 4 }, new[] { intA, intB, intC, intD });
            // Assert.Same checks that each array or list comes back as the instance that was
            // passed in.
            Assert.Same(Sizes, intArrayA);
            Assert.Same(Anchors, nestedIntArray);
            Assert.Same(Strides, intArrayB);
            Assert.Equal(new[] { 0.5f, 0.25f, 0.125f }, new[] { floatA, floatB, floatC });
            Assert.Same(Names, stringArray);
            Assert.Same(Kinds, itemList);
            Assert.Equal(DetectionModelType.V5OBB, modelType);
        }
    }
}
