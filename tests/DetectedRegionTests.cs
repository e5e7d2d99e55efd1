/*
 * Tests how DetectedRegion turns a centre, size and angle into corners, and how its equality,
 * cloning and deconstruction treat the corners array.
 */
using System;
using System.Linq;
using Iron.BarCode.Extensions;
using IronSoftware.DetectionScorer;
using SixLabors.ImageSharp;
using Xunit;

namespace Extensions.Tests
{
    public class DetectedRegionTests
    {
        [Fact]
        public void RotatedBoxGivesCornersInOrder()
        {
            DetectedRegion flat = new DetectedRegion(DetectionLabelKind.Generic, 0.9f, 10f, 10f, 4f, 2f, 0f);
            // A quarter turn swaps the half extents, so x spans 9 to 11 and y spans 8 to 12.
            DetectedRegion turned = new DetectedRegion(DetectionLabelKind.Generic, 0.9f, 10f, 10f, 4f, 2f, MathF.PI / 2f);

            Assert.Equal(new[] { new PointF(12, 9), new PointF(12, 11), new PointF(8, 11), new PointF(8, 9) }, flat.Corners);
            // The rotated corners are rounded to four places because float sine and cosine of PI/2
            // are not exact.
            Assert.Equal(new[] { new PointF(9, 8), new PointF(11, 8), new PointF(11, 12), new PointF(9, 12) },
                turned.Corners.Select(p => new PointF(MathF.Round(p.X, 4), MathF.Round(p.Y, 4))));
        }

        [Fact]
        public void EqualityNeedsTheSameCornersArrayAndCloneSharesIt()
        {
            PointF[] corners = { new PointF(1, 2), new PointF(3, 4) };
            DetectedRegion region = new DetectedRegion(DetectionLabelKind.Generic, 0.5f, corners);
            DetectedRegion clone = region.Clone();

            Assert.True(region == new DetectedRegion(DetectionLabelKind.Generic, 0.5f, corners));
            Assert.Equal(region.GetHashCode(), clone.GetHashCode());
            // The corners are compared by reference, so a copy with equal contents makes the
            // regions unequal.
            Assert.True(region != new DetectedRegion(DetectionLabelKind.Generic, 0.5f, (PointF[])corners.Clone()));
            // A null on the left yields false instead of throwing.
            Assert.False((DetectedRegion)null == region);
            Assert.Same(corners, clone.Corners);
            Assert.True(region == clone);

            (DetectionLabelKind kind, float confidence, PointF[] parts) = region;
            Assert.Equal(DetectionLabelKind.Generic, kind);
            Assert.Equal(0.5f, confidence);
            // Deconstruction hands back the same array instance, not a copy.
            Assert.Same(corners, parts);
        }
    }
}
