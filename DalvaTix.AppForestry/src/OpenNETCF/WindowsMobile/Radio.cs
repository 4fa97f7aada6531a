using Microsoft.WindowsMobile;
using Microsoft.WindowsMobile.Configuration;
using Microsoft.WindowsMobile.Status;


namespace OpenNETCF.WindowsMobile
{
    /// <summary>
    /// 射频类型
    /// </summary>
    public enum RadioType
    {
        /// <summary>
        /// 无效
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// 无线网络
        /// </summary>
        WiFi,
        /// <summary>
        /// 电话
        /// </summary>
        Phone,
        /// <summary>
        /// 蓝牙
        /// </summary>
        Bluetooth
    }

    /// <summary>
    /// 射频状态
    /// </summary>
    public enum RadioState
    {
        /// <summary>
        /// 关闭
        /// </summary>
        Off = 0,
        /// <summary>
        /// 开启
        /// </summary>
        On = 1
    }

    /// <summary>
    /// 可管理的Windows Mobile的射频模块的相关接口
    /// </summary>
    public interface IRadio
    {
        /// <summary>
        /// 获取射频类型
        /// </summary>
        RadioType RadioType { get; }
        /// <summary>
        /// 获取或设置射频的状态
        /// </summary>
        RadioState RadioState { get; set; }
        /// <summary>
        /// 获取设备名称
        /// </summary>
        string DeviceName { get; }
        /// <summary>
        /// 获取显示的设备名称
        /// </summary>
        string DisplayName { get; }
    }
}
