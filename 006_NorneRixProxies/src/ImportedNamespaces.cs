// A namespace that the proxies import and use nothing from: it holds no type.
namespace NorneRix.Communication.Http { }
