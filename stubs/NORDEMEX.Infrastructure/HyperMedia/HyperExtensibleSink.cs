// Stands in for the SDK maker's infrastructure library: the composite sink over store extenders.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NORDEMEX.Infrastructure.HyperMedia
{
    public class HyperExtensibleSinkConfig
    {
    }

    /// <summary>
    /// Hands each args to the first extender that can execute it.
    /// </summary>
    public class HyperExtensibleSink : IHyperArgsExtensibleSink
    {
        readonly List<IHyperStoreExtender> extenders = new List<IHyperStoreExtender>();

        public Task InitAsync(HyperExtensibleSinkConfig config)
        {
            return Task.CompletedTask;
        }

        public void AddExtender(IHyperStoreExtender extender)
        {
            lock (extenders)
                extenders.Add(extender);
        }

        public ValueTask<T> ExecuteAsync<T>(HyperArgs<T> args)
        {
            IHyperStoreExtender extender;
            lock (extenders)
                extender = extenders.FirstOrDefault(e => e.CanExecute(args));
            if (extender != null)
                return extender.ExecuteAsync(args);
            args.ExecutionResult_.Error = "No extender executes " + args.GetType().Name;
            return new ValueTask<T>(default(T));
        }
    }

    /// <summary>
    /// The store's media export feature; it takes part in the sink once initialised.
    /// </summary>
    public class MediaExportExtender : IHyperStoreExtender
    {
        InitArgs.InitModes? initMode;

        public bool CanExecute(HyperArgs args)
        {
            return args is InitArgs;
        }

        public ValueTask<T> ExecuteAsync<T>(HyperArgs<T> args)
        {
            var init = args as InitArgs;
            if (init == null)
                args.ExecutionResult_.Error = "Not supported: " + args.GetType().Name;
            else
            {
                initMode = init.InitMode;
                init.CallbackResult = true;
            }
            return new ValueTask<T>(args.CallbackResult);
        }
    }
}
