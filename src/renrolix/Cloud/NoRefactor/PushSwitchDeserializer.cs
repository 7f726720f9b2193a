using System.Collections.Generic;

namespace renrolix.Cloud.NoRefactor
{
    public class PushSwitchDeserializer
    {
        List<byte> Package;

        public PushSwitchDeserializer(List<byte> data)
        {
            Package = data;
        }

        public bool UnPack()
        {
            try
            {
                if (Package[1] == 0x36)
                {
                    if (Package[2] == 0x01)
                        return true;
                    else
                    {
                        return false;
                    }
                }
            }
            catch
            {
            }
            return false;
        }
    }
}
