/*
 * Holds an immutable set of thirteen detection settings and gives them value semantics. Every
 * field is set once, by the public constructor, an init accessor or the copy constructor, and is
 * read back through the properties or Deconstruct. Equals, the == and != operators and GetHashCode
 * all use the same thirteen fields plus EqualityContract, so instances that compare equal also
 * hash alike. Array and list fields are compared by reference, not by content. ToString builds its
 * labels from strings looked up through krkpqm.fpmuly, so that table must contain every key it
 * passes.
 */
using IronSoftware.DetectionScorer;
using System;
using System.Runtime.CompilerServices;
using System.Text;
using System.Collections.Generic;

namespace Iron.BarCode.Extensions
{
	internal class DetectionModel : IEquatable<DetectionModel>
	{
		private readonly int intA;

		private readonly int intB;

		private readonly int intC;

		private readonly int intD;

		/// <summary>
		/// The caller's array is kept as given and stays shared with this instance, so later
		/// changes to its elements show through IntArrayA without affecting equality, which only
		/// checks that the reference is the same.
		/// </summary>
		private readonly int[] intArrayA;

		private readonly int[][][] nestedIntArray;

		private readonly int[] intArrayB;

		private readonly float floatA;

		private readonly float floatB;

		private readonly float floatC;

		private readonly string[] stringArray;

		/// <summary>
		/// Kept by reference like the arrays, so items added to or removed from the caller's list
		/// are visible here.
		/// </summary>
		private readonly List<DetectionLabelKind> itemList;

		private readonly DetectionModelType modelType;

		/// <summary>
		/// Assigns each argument to the field of the same name with no null or range checks, so
		/// null arrays or lists are accepted and stored.
		/// </summary>
		public DetectionModel(int intA, int intB, int intC, int intD, int[] intArrayA, int[][][] nestedIntArray, int[] intArrayB, float floatA, float floatB, float floatC, string[] stringArray, List<DetectionLabelKind> itemList, DetectionModelType modelType)
		{
			this.intA = intA;
			this.intB = intB;
			this.intC = intC;
			this.intD = intD;
			this.intArrayA = intArrayA;
			this.nestedIntArray = nestedIntArray;
			this.intArrayB = intArrayB;
			this.floatA = floatA;
			this.floatB = floatB;
			this.floatC = floatC;
			this.stringArray = stringArray;
			this.itemList = itemList;
			this.modelType = modelType;
		}

		public int IntA
		{
			get
			{
				return intA;
			}
			// An init accessor can still assign the readonly field, so an object initializer or a
			// with-expression can replace the value the constructor set.
			init
			{
				intA = value;
			}
		}

		public int IntB
		{
			get
			{
				return intB;
			}
			init
			{
				intB = value;
			}
		}

		public int IntC
		{
			get
			{
				return intC;
			}
			init
			{
				intC = value;
			}
		}

		public int IntD
		{
			get
			{
				return intD;
			}
			init
			{
				intD = value;
			}
		}

		public int[] IntArrayA
		{
			get
			{
				return intArrayA;
			}
			init
			{
				intArrayA = value;
			}
		}

		public int[][][] NestedIntArray
		{
			get
			{
				return nestedIntArray;
			}
			init
			{
				nestedIntArray = value;
			}
		}

		public int[] IntArrayB
		{
			get
			{
				return intArrayB;
			}
			init
			{
				intArrayB = value;
			}
		}

		public float FloatA
		{
			get
			{
				return floatA;
			}
			init
			{
				floatA = value;
			}
		}

		public float FloatB
		{
			get
			{
				return floatB;
			}
			init
			{
				floatB = value;
			}
		}

		public float FloatC
		{
			get
			{
				return floatC;
			}
			init
			{
				floatC = value;
			}
		}

		public string[] StringArray
		{
			get
			{
				return stringArray;
			}
			init
			{
				stringArray = value;
			}
		}

		public List<DetectionLabelKind> ItemList
		{
			get
			{
				return itemList;
			}
			init
			{
				itemList = value;
			}
		}

		public DetectionModelType ModelType
		{
			get
			{
				return modelType;
			}
			init
			{
				modelType = value;
			}
		}

		/// <summary>
		/// Derived types override this, so two instances of different runtime types never compare
		/// equal even when every field matches.
		/// </summary>
		protected virtual Type EqualityContract => typeof(DetectionModel);

		/// <summary>
		/// Appends two looked-up prefix strings, then the member list, then a space when
		/// PrintMembers reports that it wrote members, and finally a closing brace. PrintMembers
		/// always returns true, so the space is always added.
		/// </summary>
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(krkpqm.fpmuly(18630));
			stringBuilder.Append(krkpqm.fpmuly(20274));
			if (PrintMembers(stringBuilder))
			{
				stringBuilder.Append(' ');
			}
			stringBuilder.Append('}');
			return stringBuilder.ToString();
		}

		protected virtual bool PrintMembers(StringBuilder builder)
		{
			// Throws InsufficientExecutionStackException when the stack is nearly full, instead of
			// overflowing while nested members format themselves.
			RuntimeHelpers.EnsureSufficientExecutionStack();
			builder.Append(krkpqm.fpmuly(18686));
			builder.Append(IntA.ToString());
			builder.Append(krkpqm.fpmuly(18673));
			builder.Append(IntB.ToString());
			builder.Append(krkpqm.fpmuly(18565));
			builder.Append(IntC.ToString());
			builder.Append(krkpqm.fpmuly(18590));
			builder.Append(IntD.ToString());
			builder.Append(krkpqm.fpmuly(18606));
			// StringBuilder.Append(object) writes the array's ToString result, which is the type
			// name rather than the elements; a null array adds nothing.
			builder.Append(IntArrayA);
			builder.Append(krkpqm.fpmuly(18621));
			builder.Append(NestedIntArray);
			builder.Append(krkpqm.fpmuly(18608));
			builder.Append(IntArrayB);
			builder.Append(krkpqm.fpmuly(18500));
			builder.Append(FloatA.ToString());
			builder.Append(krkpqm.fpmuly(18516));
			builder.Append(FloatB.ToString());
			builder.Append(krkpqm.fpmuly(18529));
			builder.Append(FloatC.ToString());
			builder.Append(krkpqm.fpmuly(18548));
			builder.Append(StringArray);
			builder.Append(krkpqm.fpmuly(18443));
			builder.Append(ItemList);
			builder.Append(krkpqm.fpmuly(18463));
			builder.Append(ModelType.ToString());
			// Always returns true, because this type has members to print.
			return true;
		}

		public static bool operator !=(DetectionModel left, DetectionModel right)
		{
			return !(left == right);
		}

		public static bool operator ==(DetectionModel left, DetectionModel right)
		{
			// Returns true when both references are the same, including both null. Returns false
			// when only left is null. Otherwise the result is decided by left.Equals(right).
			return (object)left != (object)right ? (((object)left != null) ? left.Equals(right) : false) : true;
		}

		public override int GetHashCode()
		{
			// Starts from the hash of EqualityContract, then for each field in declaration order
			// multiplies the running value by -1521134295 and adds that field's hash. The
			// arithmetic relies on int overflow wrapping. Arrays and the list contribute
			// reference-based hashes, matching how Equals compares them.
			return ((((((((((((EqualityComparer<Type>.Default.GetHashCode(EqualityContract) * -1521134295 + EqualityComparer<int>.Default.GetHashCode(intA)) * -1521134295 + EqualityComparer<int>.Default.GetHashCode(intB)) * -1521134295 + EqualityComparer<int>.Default.GetHashCode(intC)) * -1521134295 + EqualityComparer<int>.Default.GetHashCode(intD)) * -1521134295 + EqualityComparer<int[]>.Default.GetHashCode(intArrayA)) * -1521134295 + EqualityComparer<int[][][]>.Default.GetHashCode(nestedIntArray)) * -1521134295 + EqualityComparer<int[]>.Default.GetHashCode(intArrayB)) * -1521134295 + EqualityComparer<float>.Default.GetHashCode(floatA)) * -1521134295 + EqualityComparer<float>.Default.GetHashCode(floatB)) * -1521134295 + EqualityComparer<float>.Default.GetHashCode(floatC)) * -1521134295 + EqualityComparer<string[]>.Default.GetHashCode(stringArray)) * -1521134295 + EqualityComparer<List<DetectionLabelKind>>.Default.GetHashCode(itemList)) * -1521134295 + EqualityComparer<DetectionModelType>.Default.GetHashCode(modelType);
		}

		public override bool Equals(object? obj)
		{
			// A null argument, or an object that is not a DetectionModel, becomes null here, and
			// the typed Equals then returns false.
			return Equals(obj as DetectionModel);
		}

		public virtual bool Equals(DetectionModel? other)
		{
			if ((object)this != other)
			{
				// Fields are checked in declaration order and the check stops at the first
				// mismatch. Float fields use float.Equals, so two NaN values count as equal.
				if ((object)other != null && EqualityContract == other.EqualityContract && EqualityComparer<int>.Default.Equals(intA, other.intA) && EqualityComparer<int>.Default.Equals(intB, other.intB) && EqualityComparer<int>.Default.Equals(intC, other.intC) && EqualityComparer<int>.Default.Equals(intD, other.intD) && EqualityComparer<int[]>.Default.Equals(intArrayA, other.intArrayA) && EqualityComparer<int[][][]>.Default.Equals(nestedIntArray, other.nestedIntArray) && EqualityComparer<int[]>.Default.Equals(intArrayB, other.intArrayB) && EqualityComparer<float>.Default.Equals(floatA, other.floatA) && EqualityComparer<float>.Default.Equals(floatB, other.floatB) && EqualityComparer<float>.Default.Equals(floatC, other.floatC) && EqualityComparer<string[]>.Default.Equals(stringArray, other.stringArray) && EqualityComparer<List<DetectionLabelKind>>.Default.Equals(itemList, other.itemList))
				{
					return EqualityComparer<DetectionModelType>.Default.Equals(modelType, other.modelType);
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// Makes a shallow copy: the arrays and the list are shared with the original, not
		/// duplicated.
		/// </summary>
		public virtual DetectionModel Clone()
		{
			return new DetectionModel(this);
		}

		protected DetectionModel(DetectionModel original)
		{
			intA = original.intA;
			intB = original.intB;
			intC = original.intC;
			intD = original.intD;
			// Copies the references, so the clone and the original point to the same array
			// objects.
			intArrayA = original.intArrayA;
			nestedIntArray = original.nestedIntArray;
			intArrayB = original.intArrayB;
			floatA = original.floatA;
			floatB = original.floatB;
			floatC = original.floatC;
			stringArray = original.stringArray;
			itemList = original.itemList;
			modelType = original.modelType;
		}

		/// <summary>
		/// Supports positional deconstruction into thirteen variables, in the same order as the
		/// constructor parameters.
		/// </summary>
		public void Deconstruct(out int intA, out int intB, out int intC, out int intD, out int[] intArrayA, out int[][][] nestedIntArray, out int[] intArrayB, out float floatA, out float floatB, out float floatC, out string[] stringArray, out List<DetectionLabelKind> itemList, out DetectionModelType modelType)
		{
			intA = IntA;
			intB = IntB;
			intC = IntC;
			intD = IntD;
			intArrayA = IntArrayA;
			nestedIntArray = NestedIntArray;
			intArrayB = IntArrayB;
			floatA = FloatA;
			floatB = FloatB;
			floatC = FloatC;
			stringArray = StringArray;
			itemList = ItemList;
			modelType = ModelType;
		}
	}
}
