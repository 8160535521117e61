/*
 * Carries an opened device's product name, IDs and release number from MainWindow.OpenDevice to
 * the page for display.
 */
namespace CALROZA.Models
{
    /// <summary>
    /// 設備的名稱與ID，由PptSetupPage.setDevice顯示
    /// </summary>
    public class DeviceModel
    {
        public string DeviceName { get; set; }
        public int Vid { get; set; }
        public int Pid { get; set; }
        public int Version { get; set; }
    }
}
