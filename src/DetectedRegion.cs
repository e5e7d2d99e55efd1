/*
 * Represents one detection result as a label kind, a confidence score and four corner points, and
 * can derive those corners from a rotated box given by center, size and angle. The type behaves as
 * an immutable value: fields are set only through constructors or init accessors. Equality,
 * hashing, cloning and deconstruction all work over the same three fields.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using IronSoftware.DetectionScorer;
using SixLabors.ImageSharp;


#nullable enable

namespace Iron.BarCode.Extensions
{
    internal class DetectedRegion : IEquatable<DetectedRegion>
    {
        private readonly DetectionLabelKind kind;

        private readonly float confidence;

        /// <summary>
        /// Held as given, never copied, so the caller, clones and this instance share one array.
        /// </summary>
        private readonly PointF[] corners;

        public DetectedRegion(DetectionLabelKind kind, float confidence, PointF[] corners)
        {
            this.kind = kind;
            this.confidence = confidence;
            this.corners = corners;
        }

        /// <summary>
        /// Compared in Equals, so instances whose runtime types report different contracts are
        /// never equal even with identical fields.
        /// </summary>
        protected virtual Type EqualityContract
        {
            get
            {
                return typeof(DetectedRegion);
            }
        }

        public DetectionLabelKind Kind
        {
            get
            {
                return kind;
            }
            init
            {
                kind = value;
            }
        }

        public float Confidence
        {
            get
            {
                return confidence;
            }
            init
            {
                confidence = value;
            }
        }

        public PointF[] Corners
        {
            get
            {
                return corners;
            }
            init
            {
                corners = value;
            }
        }

        /// <summary>
        /// Builds the corners first, then chains to the main constructor, so both paths store the
        /// same shape of data.
        /// </summary>
        public DetectedRegion(DetectionLabelKind kind, float confidence, float centerX, float centerY, float width, float height, float angle) : this(kind, confidence, ComputeCorners(centerX, centerY, width, height, angle))
        {
        }

        private static PointF[] ComputeCorners(float centerX, float centerY, float width, float height, float angle)
        {
            // Math.Cos and Math.Sin take radians, so angle must be in radians.
            float cos = (float)Math.Cos(angle);
            float sin = (float)Math.Sin(angle);
            // offset is half the width along the rotated horizontal axis, offset0 half the height
            // along the rotated vertical axis; each Y term is negated relative to the X term's
            // sign pattern.
            PointF offset = new PointF(width / 2f * cos, (0f - width) / 2f * sin);
            PointF offset0 = new PointF((0f - height) / 2f * sin, (0f - height) / 2f * cos);
            // Example: center (10,10), width 4, height 2, angle 0 gives offset (2,0) and offset0
            // (0,-1), so corners (12,9), (12,11), (8,11), (8,9), in order around the box.
            return new PointF[4]
            {
                new PointF(centerX + offset.X + offset0.X, centerY + offset.Y + offset0.Y),
                new PointF(centerX + offset.X - offset0.X, centerY + offset.Y - offset0.Y),
                new PointF(centerX - offset.X - offset0.X, centerY - offset.Y - offset0.Y),
                new PointF(centerX - offset.X + offset0.X, centerY - offset.Y + offset0.Y)
            };
        }

        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(krkpqm.fpmuly(20020));
            stringBuilder.Append(krkpqm.fpmuly(20016));
            // PrintMembers always returns true here, so a space always precedes the closing brace.
            if (PrintMembers(stringBuilder))
            {
                stringBuilder.Append(' ');
            }
            stringBuilder.Append('}');
            return stringBuilder.ToString();
        }

        protected virtual bool PrintMembers(StringBuilder builder)
        {
            // Throws InsufficientExecutionStackException instead of overflowing if printing
            // recurses too deeply.
            RuntimeHelpers.EnsureSufficientExecutionStack();
            builder.Append(krkpqm.fpmuly(20441));
            builder.Append(Kind);
            builder.Append(krkpqm.fpmuly(20453));
            builder.Append(Confidence.ToString());
            builder.Append(krkpqm.fpmuly(20478));
            builder.Append(Corners);
            return true;
        }

        public static bool operator!=(DetectedRegion? left, DetectedRegion? right)
        {
            return !(left == right);
        }

        public static bool operator==(DetectedRegion? left, DetectedRegion? right)
        {
            // Reference-equal operands, including two nulls, are equal; otherwise a null left side
            // is unequal and a non-null one defers to Equals.
            if ((object?)left != right)
            {
                return (object?)left != null && left.Equals(right);
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Mixes contract, kind, confidence and corners with a fixed multiplier; the array
            // hashes by reference, matching how Equals compares it.
            return ((((EqualityComparer<Type>.Default.GetHashCode(EqualityContract) * -1521134295) + EqualityComparer<DetectionLabelKind>.Default.GetHashCode(kind)) * -1521134295 + EqualityComparer<float>.Default.GetHashCode(confidence)) * -1521134295) + EqualityComparer<PointF[]>.Default.GetHashCode(corners);
        }

        public override bool Equals(object? obj)
        {
            return Equals(obj as DetectedRegion);
        }

        public virtual bool Equals(DetectedRegion? other)
        {
            if ((object)this != other)
            {
                // Corners match only when both refer to the same array, not equal contents; float
                // comparison treats NaN as equal to NaN.
                return (object?)other != null
                    && EqualityContract == other.EqualityContract
                    && EqualityComparer<DetectionLabelKind>.Default.Equals(kind, other.kind)
                    && EqualityComparer<float>.Default.Equals(confidence, other.confidence)
                    && EqualityComparer<PointF[]>.Default.Equals(corners, other.corners);
            }

            return true;
        }

        public virtual DetectedRegion Clone()
        {
            // The copy constructor copies the corners reference, so the clone shares the
            // original's array.
            return new DetectedRegion(this);
        }

        protected DetectedRegion(DetectedRegion original)
        {
            kind = original.kind;
            confidence = original.confidence;
            corners = original.corners;
        }

        /// <summary>
        /// Lets callers unpack an instance into kind, confidence and corners, in that order.
        /// </summary>
        public void Deconstruct(out DetectionLabelKind kind, out float confidence, out PointF[] corners)
        {
            kind = Kind;
            confidence = Confidence;
            corners = Corners;
        }
    }
}
