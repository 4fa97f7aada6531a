namespace OpenNETCF.WindowsMobile
{
	/// <summary>
	/// Class for interfacing with the Bluetooth radio
	/// </summary>
	public sealed class BluetoothRadio : BaseRadio
	{
		/// <summary>
		/// Internal constructor
		/// </summary>
		/// <param name="device">Target <see cref="RadioDevice"/></param>
		/// <param name="parent">Parent <see cref="Radios"/></param>
		internal BluetoothRadio(RadioDevice device, Radios parent)
			: base(device, parent)
		{
		}

		/// <summary>
		/// The radio type
		/// </summary>
		public override RadioType RadioType
		{
			// Always Bluetooth; this wrapper only fixes the type reported for the device.
			get { return RadioType.Bluetooth; }
		}
	}
}
