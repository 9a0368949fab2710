namespace ZenriVel.DotNetShared
{
    public enum enumDeviceType
    {
        AsyncSigma, DMXEntec
    }

    /// <summary>
    /// The output address of one channel: device type, network, controller unit and circuit.
    /// </summary>
    public struct ChannelStruct
    {
        public enumDeviceType devtype;
        public int netnum;
        public byte unitnum;
        public short circuit;
    }
}
