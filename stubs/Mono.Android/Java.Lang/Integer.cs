// Stands in for Mono.Android's Java.Lang.Integer and Java.Lang.Boolean, the java.lang boxes of an int
// and a boolean.
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/Integer", DoNotGenerateAcw = true)]
	public sealed class Integer : Object
	{
		readonly int value;

		public Integer (int value)
		{
			this.value = value;
		}

		/// <summary>
		/// Always a new box, unlike Java's valueOf, which reuses cached boxes for -128 through 127.
		/// </summary>
		public static Integer ValueOf (int i)
		{
			return new Integer (i);
		}

		public int IntValue ()
		{
			return value;
		}

		public override string ToString ()
		{
			return value.ToString ();
		}
	}

	[Register ("java/lang/Boolean", DoNotGenerateAcw = true)]
	public sealed class Boolean : Object
	{
		public static readonly Boolean True = new Boolean (true);
		public static readonly Boolean False = new Boolean (false);

		readonly bool value;

		public Boolean (bool value)
		{
			this.value = value;
		}

		public static implicit operator bool (Boolean value)
		{
			return value.value;
		}
	}
}
