using System;
using System.Collections.Generic;
using System.Linq;
using Contract.Common;

namespace Common.Configurator
{
    /// <summary>
    /// Serves a set of features on a set of devices, and hands commands the resolver that reads and
    /// changes them.
    /// </summary>
    public abstract class BaseConfigurator
    {
        private readonly List<Type> _features;

        protected BaseConfigurator(IEnumerable<Device> devices, IEnumerable<Type> features)
        {
            SpecificDevice = devices.ToList();
            _features = features.ToList();
        }

        public IEnumerable<Device> SpecificDevice { get; }

        public bool HasFeature(Type feature)
        {
            return _features.Contains(feature);
        }

        public abstract IFeatureResolver<TFeature> GetResolver<TFeature>() where TFeature : IFeature;
    }
}
