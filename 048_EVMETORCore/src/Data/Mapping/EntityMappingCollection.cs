using System.Collections;
using System.Collections.Generic;

namespace EVMETOR.Core.Data.Mapping
{
    public class  EntityMappingCollection
    {
        private static IDictionary<string, EntityMapping> _allMappings = null;

        private static object _locker = new object();

        public static IDictionary<string, EntityMapping> Mappings
        {
            get
            {
                // The double-checked lock creates the shared dictionary once. The dictionary
                // itself is not locked, so concurrent adds need outside synchronization.
                if (_allMappings == null)
                {
                    lock (_locker)
                    {
                        if (_allMappings == null)
                        {
                            _allMappings = new Dictionary<string, EntityMapping>();
                        }
                    }
                }
                return _allMappings;
            }
        }
    }
}
