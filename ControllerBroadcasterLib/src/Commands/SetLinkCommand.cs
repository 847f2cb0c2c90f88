/*
 * Sets the link flag of one named channel on a device through the broadcaster manager. CanExecute
 * checks the InputChannel feature and that the configurator lists the device. Execute passes the
 * device, channel name, id and flag to SetIsLink and turns its bool into Result or an Error
 * message.
 */
using System;
using System.Linq;
using Common.BroadcasterLib;
using Common.Configurator;
using Common.Internal;
using Contract.BroadcasterLib;
using Contract.Common;

namespace Controller.BroadcasterLib.Commands
{
    public class SetLinkCommand : IConfiguratorCommand<InputChannel, bool>
    {
        private readonly ITextLogger _logger;
        private readonly Device _device;
        private readonly string _channelName;
        private readonly bool _flag;
        private readonly uint _id;

        public SetLinkCommand(ITextLogger logger, Device device,string channelName, uint id, bool flag)
        {
            _logger = logger;
            _device = device;
            _channelName = channelName;
            _flag = flag;
            _id = id;
        }

        public string Error { get; set; }
        public bool Result { get; private set; }

        /// <summary>
        /// Compares the device with Equals against each SpecificDevice entry. It returns false with
        /// Error unset when the feature or device is missing.
        /// </summary>
        public bool CanExecute(BaseConfigurator configurator)
        {
            if (configurator != null && _device != null)
            {
                if (configurator.HasFeature(InputChannel._id))
                    return configurator.SpecificDevice.Any(device => device.Equals(_device));
            }
            else
                Error = "Configurator is null";
            return false;
        }

        public void Execute(IFeatureResolver<InputChannel> resolver)
        {
            if (resolver != null)
            {
                // If the resolver is not an IBroadcasterManager, this becomes null and takes the
                // failure branch, so Result stays false.
                var manager = resolver as IBroadcasterManager;
                if (manager != null && manager.SetIsLink(_device, _channelName,_id, _flag))
                    Result = true;
                else
                    Error = string.Format("Set Is Link failed for {0}.", _device, _channelName, _flag);
            }
            else
                Error = "Resolver is null";
        }
    }
}
