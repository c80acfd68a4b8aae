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
}
