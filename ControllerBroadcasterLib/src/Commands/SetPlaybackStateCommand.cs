/*
 * Turns playback on or off for one named channel of a device. CanExecute checks the InputChannel
 * feature and that the device is listed. Execute passes the device, channel name, id and state to
 * the manager's SetPlaybackState. It records success in Result, or writes a message to Error.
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
    public class SetPlaybackStateCommand : IConfiguratorCommand<InputChannel, bool>
    {
        private readonly ITextLogger _logger;
        private readonly Device _device;
        private readonly string _channelName;
        private readonly bool _state;
        private readonly uint _id;

        /// <summary>
        /// The constructor order is channelName, id, state; the fields are assigned in a different
        /// order, but each one keeps its own argument.
        /// </summary>
        public SetPlaybackStateCommand(ITextLogger logger, Device device, string channelName, uint id, bool state)
        {
            _logger = logger;
            _device = device;
            _channelName = channelName;
            _state = state;
            _id = id;
        }

        public string Error { get; set; }
        public bool Result { get; private set; }

        /// <summary>
        /// Returns false with Error unset when the InputChannel feature is absent or the device is
        /// not in SpecificDevice.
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
                // If the resolver does not implement IBroadcasterManager, the result here is null
                // and the call fails; Result then keeps its default, false.
                var manager = resolver as IBroadcasterManager;
                if (manager != null && manager.SetPlaybackState(_device, _channelName, _id , _state))
                    Result = true;
                else
                    Error = string.Format("Set Playback State failed for {0}.", _device, _channelName, _state);
            }
            else
                Error = "Resolver is null";
        }
    }
}
