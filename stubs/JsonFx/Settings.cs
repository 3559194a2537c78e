// Stand-in for the JsonFx 2 library (not served as a package): reader and writer settings.
// Written from the project's callers; only the members they call.
using JsonFx.Serialization.Resolvers;

namespace JsonFx.Serialization
{
    public class DataWriterSettings
    {
        public PocoResolverStrategy ResolverStrategy;

        public DataWriterSettings() : this(new PocoResolverStrategy())
        {
        }

        public DataWriterSettings(PocoResolverStrategy resolverStrategy)
        {
            ResolverStrategy = resolverStrategy ?? new PocoResolverStrategy();
        }
    }

    public class DataReaderSettings
    {
        public PocoResolverStrategy ResolverStrategy;

        public DataReaderSettings() : this(new PocoResolverStrategy())
        {
        }

        public DataReaderSettings(PocoResolverStrategy resolverStrategy)
        {
            ResolverStrategy = resolverStrategy ?? new PocoResolverStrategy();
        }
    }
}
