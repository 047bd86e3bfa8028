using NorneRix.Communication;

namespace NorneRix.Framework
{
	/// <summary>
	/// Reports an item together with the backend response it came with.
	/// </summary>
	public delegate void MetaItemHandler<T>(Response response, T item);

	public delegate void ItemHandler<T>(T item);

	public delegate void ItemResponseCallback<T>(Response<T> response, object asyncState);
}
