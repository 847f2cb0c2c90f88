/*
 * Exposes the listen-monitoring mix feature through Web API actions selected by action name. Each
 * action hands the request to a generic base-controller helper, with ListenMonitoringMix as the
 * feature type. The constructor passes the logger, manager and command factory straight to the
 * base.
 */
using Common.Configurator;
using Common.Internal;
using Contract.BroadcasterLib;
using Controller.BaseController;
using System.Collections.Generic;
using System.Web.Http;

namespace Controller.BroadcasterLib
{
    public class ListenMonitoringMixController : BaseAdvancedFeatureController<ListenMonitoringMixCommandFactory>
    {
        public ListenMonitoringMixController(ITextLogger logger, IConfiguratorManager manager, ICommandFactory<ListenMonitoringMixCommandFactory> factory)
            : base(logger, manager, factory)
        {
        }

        [ActionName("getall")]
        public IHttpActionResult GetAll()
        {
            return DoGetAll<ListenMonitoringMix, List<ListenMonitoringMix>>();
        }

        [ActionName("getbydevicehandle")]
        public IHttpActionResult Get(long handle)
        {
            // The handle is turned into a device through the manager, so the lookup is keyed by
            // that device rather than by the raw handle.
            var device = _manager.FindDevice(handle);
            return DoGetByDevice<ListenMonitoringMix, ListenMonitoringMix>(device);
        }

        [ActionName("putbyfeature")]
        public IHttpActionResult Put([FromBody] ListenMonitoringMix item)
        {
            // The item bound from the request body is forwarded whole, and bool is the result type
            // asked of the update.
            return DoPutByFeature<ListenMonitoringMix, bool>(item);
        }
    }
}
