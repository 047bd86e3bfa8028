/*
 * Declares a copy contract, visible only inside this assembly, whose Clone returns an untyped
 * object.
 */
namespace NorneRix.DataObjects
{
    internal interface ICloneable
    {
        object Clone();
    }
}
