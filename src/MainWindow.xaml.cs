/*
 * Shows PptSetupPage in a Frame and carries the page's changes to the device. The Set and Send
 * methods write one command; each Read method asks the device for one value and hands it to the
 * page's matching set method, and a -1 changes nothing. Everything runs on the UI thread. Without
 * a device every method returns at once, as the page does without a MainWindow.
 */
using System.Windows;
using HidSharp;
using CALROZA.Models;
using CALROZA.Pages;

namespace CALROZA
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// OpenDevice considers only HID devices with this vendor and product ID, and the page gets
        /// the IDs back from the device itself through DeviceModel.
        /// </summary>
        public const int PptVid = 0x0483;
        public const int PptPid = 0x5750;

        /// <summary>
        /// One page instance serves the whole window: the constructor navigates the Frame to it,
        /// and every Read method writes its result into it.
        /// </summary>
        private readonly PptSetupPage pptSetupPage = new PptSetupPage();
        private PptDevice pptDevice; // 沒有設備時為null

        public MainWindow()
        {
            InitializeComponent();
            MainFrame.Navigate(pptSetupPage);
            OpenDevice();
        }

        /// <summary>
        /// 尋找並開啟設備，再把所有設定讀回頁面
        /// </summary>
        private void OpenDevice()
        {
            // Candidates are tried in enumeration order, and one that fails to open is skipped.
            // The first that opens is the only one used, because the loop returns after it. If
            // none opens, pptDevice stays null and no read value reaches the page.
            foreach (HidDevice device in DeviceList.Local.GetHidDevices(PptVid, PptPid))
            {
                HidStream stream;
                if (!device.TryOpen(out stream)) continue;
                pptSetupPage.setDevice(new DeviceModel
                {
                    DeviceName = device.GetProductName(),
                    Vid = device.VendorID,
                    Pid = device.ProductID,
                    Version = device.ReleaseNumberBcd
                });
                // PptDevice makes every report this long, both settings and read requests, and
                // reads each answer into a buffer of the same length.
                pptDevice = new PptDevice(stream, device.GetMaxOutputReportLength());
                // These reads run one after another in this order; each writes one request and
                // then reads one answer from the stream.
                ReadSpeakerVolume();
                ReadMicVolume();
                ReadModeEnabled();
                ReadBandSetting();
                ReadButtonType();
                ReadBeepTone();
                // The volume group has no Read method of its own, so it is read here with the same
                // -1 check.
                int level = Read(PptDevice.VolumeGroup);
                if (level != -1) pptSetupPage.setVolumeLevel(level);
                return;
            }
        }

        private void Send(byte command, int value)
        {
            if (pptDevice == null) return;
            pptDevice.Send(command, value);
        }

        /// <summary>
        /// A -1 comes both from a missing device and from an answer to another command, so callers
        /// cannot tell the two apart.
        /// </summary>
        private int Read(byte command)
        {
            if (pptDevice == null) return -1;
            return pptDevice.Read(command);
        }

        #region 發送
        public void SetSpeakerVolume(int volume)
        {
            Send(PptDevice.SpeakerVolume, volume);
        }

        public void SetMicVolume(int volume)
        {
            Send(PptDevice.MicVolume, volume);
        }

        public void SendModeCommand(bool isEnabled)
        {
            // Switches go out as 1 or 0, but the Read methods take only 1 as true, so a device
            // value of 2 would read back as false.
            Send(PptDevice.Mode, isEnabled ? 1 : 0);
        }

        public void SendBandCommand(bool isWideband)
        {
            Send(PptDevice.Band, isWideband ? 1 : 0);
        }

        public void SendVolumeGroupCommand(int level)
        {
            // PptDevice.Send keeps only the low byte of the level, so 258 would reach the device
            // as 2.
            Send(PptDevice.VolumeGroup, level);
        }

        public void SendButtonTypeCommand(bool isPTTButton)
        {
            Send(PptDevice.ButtonType, isPTTButton ? 1 : 0);
        }

        public void SendBeepToneCommand(bool isBeepOn)
        {
            Send(PptDevice.BeepTone, isBeepOn ? 1 : 0);
        }
        #endregion

        #region 讀取
        public void ReadSpeakerVolume()
        {
            int value = Read(PptDevice.SpeakerVolume);
            if (value != -1) pptSetupPage.setSpeakerVolume(value);
        }

        public void ReadMicVolume()
        {
            int value = Read(PptDevice.MicVolume);
            if (value != -1) pptSetupPage.setMicVolume(value);
        }

        public void ReadModeEnabled()
        {
            int value = Read(PptDevice.Mode);
            if (value != -1) pptSetupPage.setModeEnabled(value == 1);
        }

        public void ReadBandSetting()
        {
            int value = Read(PptDevice.Band);
            if (value != -1) pptSetupPage.setBandSetting(value == 1);
        }

        public void ReadButtonType()
        {
            int value = Read(PptDevice.ButtonType);
            if (value != -1) pptSetupPage.setButtonType(value == 1);
        }

        public void ReadBeepTone()
        {
            int value = Read(PptDevice.BeepTone);
            if (value != -1) pptSetupPage.setBeepTone(value == 1);
        }
        #endregion
    }
}
