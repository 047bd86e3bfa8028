using System;
using System.Collections;
using System.Collections.Generic;
using Xamarin.Forms;

namespace NorneRix.Framework
{
	/// <summary>
	/// A step from start to end with an easing, and child animations that each run over a part
	/// [begin, end] of the parent's 0..1 progress. GetCallback gives the step that AnimatedView's
	/// tweener drives.
	/// </summary>
	public class AVAnimation : IEnumerable
	{
		readonly Action<double> step;
		readonly List<Tuple<double, double, AVAnimation>> children = new List<Tuple<double, double, AVAnimation>>();

		public AVAnimation()
		{
		}

		public AVAnimation(Action<double> step, double start, double end, Easing easing = null)
		{
			easing = easing ?? Easing.Linear;
			this.step = x => step(start + (end - start) * easing.Ease(x));
		}

		public void Add(double begin, double end, AVAnimation child)
		{
			children.Add(Tuple.Create(begin, end, child));
		}

		/// <summary>
		/// A child gets 0 before its begin and 1 after its end: with children at [0, 0.5] and
		/// [0.5, 1], progress 0.75 gives the first 1 and the second 0.5.
		/// </summary>
		public Action<double> GetCallback()
		{
			return x => {
				var handler = step;
				if (handler != null)
					handler(x);
				foreach (var child in children)
				{
					var span = child.Item2 - child.Item1;
					var local = span <= 0 ? (x >= child.Item2 ? 1.0 : 0.0) : (x - child.Item1) / span;
					child.Item3.GetCallback()(Math.Max(0.0, Math.Min(1.0, local)));
				}
			};
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return children.GetEnumerator();
		}
	}
}
