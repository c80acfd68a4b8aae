// Stand-in for the Tealium .NET SDK (not served here): an analytics service, not rebuilt. An
// instance keeps what it is given to track in memory and sends nothing anywhere.
namespace Tealium
{
    public enum Environment
    {
        Dev,
        QA,
        Prod
    }

    public abstract class TealiumDispatch
    {
        protected TealiumDispatch(string name, Dictionary<string, object> data)
        {
            Name = name;
            Data = data ?? new Dictionary<string, object>();
        }

        public string Name { get; }

        public Dictionary<string, object> Data { get; }
    }

    public class TealiumView : TealiumDispatch
    {
        public TealiumView(string viewName, Dictionary<string, object> data = null) : base(viewName, data) { }
    }

    public class TealiumEvent : TealiumDispatch
    {
        public TealiumEvent(string eventName, Dictionary<string, object> data = null) : base(eventName, data) { }
    }

    public interface ITealium
    {
        void Track(TealiumDispatch dispatch);
    }

    public interface ITealiumInstanceManager
    {
        ITealium GetExistingInstance(string account, string profile, Environment environment);
    }

    public class TealiumConfig
    {
        public TealiumConfig(string account, string profile, Environment environment)
        {
            Account = account;
            Profile = profile;
            Environment = environment;
        }

        public string Account { get; }

        public string Profile { get; }

        public Environment Environment { get; }
    }

    /// <summary>
    /// Makes one instance per account, profile and environment and finds it again.
    /// </summary>
    public class TealiumInstanceManager : ITealiumInstanceManager
    {
        private readonly Dictionary<(string, string, Environment), ITealium> instances = new();

        public ITealium CreateInstance(TealiumConfig config)
        {
            lock (instances)
            {
                var key = (config.Account, config.Profile, config.Environment);
                if (!instances.TryGetValue(key, out var instance))
                {
                    instances[key] = instance = new TealiumInstance();
                }
                return instance;
            }
        }

        public ITealium GetExistingInstance(string account, string profile, Environment environment)
        {
            lock (instances)
            {
                return instances.TryGetValue((account, profile, environment), out var instance) ? instance : null;
            }
        }

        private class TealiumInstance : ITealium
        {
            private readonly List<TealiumDispatch> dispatches = new();

            public void Track(TealiumDispatch dispatch)
            {
                lock (dispatches)
                {
                    dispatches.Add(dispatch);
                }
            }
        }
    }
}
