/*
 * Subclasses AbsoluteLayout without adding members, so it behaves like its base.
 */
namespace NorneRix.Framework {
    using System.Linq.Expressions;
    using Xamarin.Forms;

    public class SuperAbsoluteLayout : AbsoluteLayout
    {
        public SuperAbsoluteLayout()
        {
        }
    }
}
