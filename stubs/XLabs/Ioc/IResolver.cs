// Stands in for XLabs.Ioc.IResolver: resolves registered services.
namespace XLabs.Ioc
{
	public interface IResolver
	{
		T Resolve<T>() where T : class;
	}
}
