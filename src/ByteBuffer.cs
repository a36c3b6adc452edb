namespace JustSyncArmASetup
{
    internal class ByteBuffer
    {
        internal byte[] Data;

        internal ByteBuffer(byte[] data)
        {
            Data = data;
        }
    }
}
