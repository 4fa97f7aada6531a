/*
 * Radio wrapper whose RadioType always reports Phone; construction is internal and takes a device
 * and parent.
 */
namespace OpenNETCF.WindowsMobile
{
    public sealed class PhoneRadio : BaseRadio
    {
        internal PhoneRadio(RadioDevice device, Radios parent)
            : base(device, parent)
        {
        }

        public override RadioType RadioType
        {
            get
            {
                return RadioType.Phone;
            }
        }
    }
}
