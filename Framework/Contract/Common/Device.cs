namespace Contract.Common
{
    /// <summary>
    /// A device the service configures. Two instances are equal when their handles are, so a device
    /// that arrives in a request body matches the service's own.
    /// </summary>
    public class Device
    {
        public long Handle { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as Device;
            return other != null && other.Handle == Handle;
        }

        public override int GetHashCode()
        {
            return Handle.GetHashCode();
        }
    }
}
