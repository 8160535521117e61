/*
 * Backs a device settings page with two round dials, each paired with a slider, plus toggles and
 * radio buttons. Every user change updates the page first and then calls the hosting MainWindow to
 * send it to the device. Both dials follow the same order: set the step field, send it through a
 * ToDevice helper, redraw the dots, then refresh the labels. The public set methods take values
 * read back from the device; the toggle setters and setVolumeLevel only change the controls and
 * send nothing. All of this touches WPF elements and so must run on the UI thread, and while the
 * page is not inside a MainWindow every send is skipped without error.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Threading;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Input;
using CALROZA.Models;

namespace CALROZA.Pages
{
    public partial class PptSetupPage : Page
    {
        /// <summary>
        /// InitializeComponent must run first, because DrawSteps, UpdateDial and their Mic versions
        /// write into named elements that only exist after it.
        /// </summary>
        public PptSetupPage()
        {
            InitializeComponent();
            DrawSteps();  // 初始化刻度
            UpdateDial();// 初始更新顯示
            DrawStepsMic();  // 初始化刻度
            UpdateDialMic();// 初始更新顯示

            // Each tick of this 10 second timer runs Timer_Tick, which reads one of the two
            // volumes in turn.
            _timer = new System.Windows.Threading.DispatcherTimer();
            _timer.Interval = TimeSpan.FromSeconds(10);
            _timer.Tick += Timer_Tick;
        }

        /// <summary>
        /// MaxSteps sets how many dots DrawSteps places and the angle per step in the click
        /// handler. currentStep is the speaker level shown: 1 to 5 from the slider and dial, while
        /// setSpeakerVolume also accepts 0.
        /// </summary>
        private int MaxSteps = 5; // 5個刻度
        private int currentStep = 1;
        /// <summary>
        /// Values outside 0 to 5 are dropped with no change. The level is sent to the device before
        /// the redraw. StepSlider.Value is assigned last with StepSlider_ValueChanged unhooked, so
        /// nothing is sent again; a 0 shows as the slider minimum of 1.
        /// </summary>
        public void setSpeakerVolume(int volume)
        {
            if (volume < 0 || volume > MaxSteps) return;
            currentStep = volume;
            UpdateDialSpkToDevice(currentStep);
            DrawSteps();
            UpdateDial();
            // 避免Slider把0強制成1後送回設備
            StepSlider.ValueChanged -= StepSlider_ValueChanged;
            StepSlider.Value = currentStep;
            StepSlider.ValueChanged += StepSlider_ValueChanged;
        }
      
        /// <summary>
        /// Fifteen dots are spread over 270 degrees, and currentStepMic counts how many of them are
        /// lit, starting from the first.
        /// </summary>
        private int MaxStepsMic = 15; // 15個刻度
        private int currentStepMic = 1;
        /// <summary>
        /// Same order as setSpeakerVolume over 0 to 15: store, send, redraw, then move the slider
        /// with its ValueChanged handler unhooked, so a 0 is not sent back as 1.
        /// </summary>
        public void setMicVolume(int volume)
        {
            if (volume < 0 || volume > MaxStepsMic) return;
            currentStepMic = volume;
            UpdateDialMicToDevice(currentStepMic);
            DrawStepsMic();
            UpdateDialMic();
            StepSliderMic.ValueChanged -= StepSliderMic_ValueChanged;
            StepSliderMic.Value = currentStepMic;
            StepSliderMic.ValueChanged += StepSliderMic_ValueChanged;
        }
        /// <summary>
        /// Writes the name and one line of IDs; for example, Vid 1, Pid 2 and Version 3 give "VID :
        /// 1 ,PID : 2 , Ver : 3".
        /// </summary>
        public void setDevice(DeviceModel dm)
        {
            DeviceName.Text = dm.DeviceName;
            DeviceData.Text = $"VID : {dm.Vid} ,PID : {dm.Pid} , Ver : {dm.Version}";
        }

        #region 計時器開啟讀取
        /// <summary>
        /// Alternates the two reads so only one request goes out per tick. isToggle starts false,
        /// so the first tick reads the mic volume and the next reads the speaker volume, which puts
        /// 20 seconds between reads of the same volume. With no MainWindow nothing is read and the
        /// flag does not flip.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            MainWindow mainWindow = Window.GetWindow(this) as MainWindow;
            if (mainWindow != null)
            {
                if (isToggle)
                {
                    isToggle = false;
                    mainWindow.ReadSpeakerVolume();
                }
                else
                {
                    isToggle = true;
                    mainWindow.ReadMicVolume();
                }
            }
        }
        private bool isToggle = false;
        //暫時不會用到 但保留以後Release版本讀取
        private System.Windows.Threading.DispatcherTimer _timer;
        #endregion


        #region Speaker Volumn Adj
        /// <summary>
        /// Dots sit on a circle of radius 80 around the centre of the 200 by 200 canvas.
        /// Subtracting 5 from each coordinate centres a 10 by 10 dot, so every dot lies between 15
        /// and 185.
        /// </summary>
        private const double Radius = 80; // 刻度圓的半徑
        private const double Center = 100; // 畫布中心 (200/2)
        private void DrawSteps()
        {
            // All dots are rebuilt on each call rather than recoloured, so the Items collection
            // always holds exactly MaxSteps ellipses.
            StepIndicators.Items.Clear();
            // Dot i is lit while i <= currentStep - 1. So currentStep 3 lights dots 0, 1 and 2,
            // and 0 lights none.
            int filledSteps = currentStep - 1; // 已填充的刻度數量
            for (int i = 0; i < MaxSteps; i++)
            {
                // Screen y points down, so angles run clockwise from 0 at the right. The click
                // handler counts steps of 270 / MaxSteps from -135 at the upper left, so the dots
                // start one step past it: with 5 steps, -81, -13.5, 54, 121.5 and 189, each inside
                // the step that gives its level.
                double angle = ((i * 270.0) / (MaxSteps - 1) + 270.0 / MaxSteps - 135) * Math.PI / 180; // 270度範圍
                double left = Center + Radius * Math.Cos(angle) - 5;
                double top = Center + Radius * Math.Sin(angle) - 5;

                var ellipse = new Ellipse
                {
                    Width = 10,
                    Height = 10,
                    Fill = i <= filledSteps ? Brushes.DodgerBlue : Brushes.LightGray,
                    Tag = i
                };
                Canvas.SetLeft(ellipse, left);
                Canvas.SetTop(ellipse, top);

                StepIndicators.Items.Add(ellipse);
            }
        }
        /// <summary>
        /// StepCountLabel comes after the slider in the XAML. A ValueChanged raised while
        /// InitializeComponent is still building the tree may reach here before that label exists,
        /// hence the null check. StepLabel comes before the slider, so it is already there.
        /// </summary>
        private void UpdateDial()
        {
            // 更新數值標籤
            StepLabel.Text = $"Spk {currentStep}";
            if (StepCountLabel != null)
            {
                StepCountLabel.Text = $"{currentStep}";
            }
        }

        /// <summary>
        /// 根據螢幕上的設備是否已經連線，發送設置音量指令到設備
        /// </summary>
        /// <param name="volume"></param>
        private void UpdateDialSpkToDevice(int volume)
        {

            // Window.GetWindow is null until the page sits in a window, and the cast gives null
            // for any other window type. In both cases the level is dropped without error.
            MainWindow mainWindow = Window.GetWindow(this) as MainWindow;
            if (mainWindow != null)
            {
                mainWindow.SetSpeakerVolume(volume); // 調用主程序邏輯
            }
        }
        /// <summary>
        /// 透過滑鼠點擊設定音量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DialCanvas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Point clickPoint = e.GetPosition(DialCanvas);
            // Atan2 returns -180 to 180 degrees with y pointing down, so 0 is right of the centre,
            // 90 is below it and -90 is above it.
            double angle = Math.Atan2(clickPoint.Y - Center, clickPoint.X - Center) * 180 / Math.PI;
            // Angles below -135 wrap to 180 to 225. Adding 135 then maps the whole circle onto 0
            // to 360, starting at the upper left where the raw angle is -135.
            if (angle < -135) angle += 360; // 不知道為什麼奇怪的刻度位置 只好強制修正
            angle += 135; // 135~360~495 and 0~270 這段“只能是一個座標系”來計算
            double stepAngle = 270.0 / MaxSteps; // 計算每個刻度的角度
            // At 54 degrees per step the cast truncates. A click right of the centre gives 135 /
            // 54 = 2.5, so step 2. A click above gives 45, so step 0, which is clamped to 1. A
            // click to the left gives 315, about 5.8, which is clamped to 5.
            int newStep = (int)(angle / stepAngle); // 計算新的刻度位置
            newStep = Math.Max(1, Math.Min(MaxSteps, newStep)); // 確保刻度在範圍內
            currentStep = newStep;
            UpdateDialSpkToDevice(currentStep); // 發送到設備
            DrawSteps();// 更新刻度顏色
            UpdateDial();// 更新時鐘顯示
        }
        /// <summary>
        /// 透過Slider設定音量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StepSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // MaxSteps is reset to 5 on every move, since both the drawing and the click math
            // divide by it.
            MaxSteps = 5;
            // The cast truncates, though snapping to ticks already keeps the slider on whole
            // values.
            currentStep = Math.Max(1, Math.Min(MaxSteps, (int)e.NewValue)); // 保持範圍1-5
            UpdateDialSpkToDevice(currentStep); // 發送到設備
            DrawSteps(); // 重新繪製步進刻度
            UpdateDial();// 更新UI
        }
        #endregion


        #region Mic Volumn Adj
        /// <summary>
        /// 畫出DialMic的刻度
        /// </summary>
        private void DrawStepsMic()
        {
            StepIndicatorsMic.Items.Clear();
            for (int i = 0; i < MaxStepsMic; i++)
            {
                // These dots start at 135 degrees at the lower left and run clockwise over the top
                // to 405, which is 45 degrees at the lower right, in steps of 270 / 14, about 19.3
                // degrees.
                double angle = (135.0 + i * 270.0 / (MaxStepsMic - 1)) * Math.PI / 180.0; // 與鐘面對齊 135~495或是-135~135
                double left = Center + Radius * Math.Cos(angle) - 5;
                double top = Center + Radius * Math.Sin(angle) - 5;

                var ellipse = new Ellipse
                {
                    Width = 10,
                    Height = 10,
                    Fill = i < currentStepMic ? Brushes.DodgerBlue : Brushes.LightGray,
                    Tag = i
                };
                Canvas.SetLeft(ellipse, left);
                Canvas.SetTop(ellipse, top);

                StepIndicatorsMic.Items.Add(ellipse);
            }
        }
        /// <summary>
        /// 更新Mic相關UI
        /// </summary>
        private void UpdateDialMic()
        {
            // 更新數值標籤
            StepLabelMic.Text = $"Mic {currentStepMic}";
            // Null check for the same reason as in UpdateDial: this label follows the mic slider
            // in the XAML.
            if (StepCountLabelMic != null)
            {
                StepCountLabelMic.Text = $"{currentStepMic}";
            }
        }
        /// <summary>
        /// 發送命令設定Mic
        /// </summary>
        /// <param name="volume"></param>
        private void UpdateDialMicToDevice(int volume)
        {
            // As on the speaker side, the level is dropped without error when the page is not
            // inside a MainWindow.
            MainWindow mainWindow = Window.GetWindow(this) as MainWindow;
            if (mainWindow != null)
            {
                mainWindow.SetMicVolume(volume); // 調用主程序邏輯
            }
        }
        /// <summary>
        /// 透過Slider改變Mic
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StepSliderMic_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            MaxStepsMic = 15;
            // The count label first gets the maximum, 15, but UpdateDialMic below overwrites it
            // with the current level.
            if (StepCountLabelMic != null)
            {
                StepCountLabelMic.Text = MaxStepsMic.ToString();
            }
            // Clamps to the slider range of 1 to 15 before anything is sent.
            currentStepMic = Math.Max(1, Math.Min(MaxStepsMic, (int)e.NewValue)); // 保持範圍1-15
            UpdateDialMicToDevice(currentStepMic); // 發送到設備
            DrawStepsMic(); // 重新繪製步進刻度
            UpdateDialMic();// 更新UI
        }
        /// <summary>
        /// 透過點擊直觀調整Mic Volume
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DialCanvasMic_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Point clickPoint = e.GetPosition(DialCanvasMic);
            double angle = Math.Atan2(clickPoint.Y - Center, clickPoint.X - Center) * 180 / Math.PI;
            // Angles below 90, from the left over the top down to the bottom, wrap by 360. Taking
            // 135 away then puts the first dot, at the lower left, at 0 and the last, at the lower
            // right, at 270, with the gap at the bottom split between both ends.
            if (angle < 90) angle += 360; // 不知道為什麼奇怪的刻度位置 只好強制修正
            angle -= 135; // 135~360~495 and 0~270 這段“只能是一個座標系”來計算
            // 270 / 14 gives about 19.29 degrees per step, and rounding picks the nearest dot. A
            // click straight above the centre is 135 after the shift, and 135 / 19.29 = 7, the dot
            // at the top.
            double stepAngle = 270.0 / (MaxStepsMic - 1); // 計算每個刻度的角度
            int newStep = (int)Math.Round(angle / stepAngle); // 計算新的刻度位置
            // A click yields 0 to 14, while the slider path keeps 1 to 15, so a level of 0 comes
            // only from here or from setMicVolume.
            newStep = Math.Max(0, Math.Min(MaxStepsMic - 1, newStep)); // 確保0-14範圍內
            currentStepMic = newStep;
            UpdateDialMicToDevice(currentStepMic); // 發送到設備
            DrawStepsMic();// 更新刻度顏色
            UpdateDialMic();// 更新時鐘顯示
        }
        #endregion

        #region Mode & Band & Volumn Level
        /// <summary>
        /// Mode 按鈕事件處理（兼容TriBar）
        /// </summary>
        private void ModeToggle_Click(object sender, RoutedEventArgs e)
        {
            // Click is raised after the button has already flipped IsChecked, so the new state is
            // read here; the other toggle handlers rely on the same order.
            ToggleButton toggleButton = sender as ToggleButton;
            if (toggleButton != null)
            {
                // 更新按鈕顯示 - 直接使用 ToggleButton 本身
                if (toggleButton.IsChecked == true)
                {
                    toggleButton.Content = "ON";
                    // Green for on and red for off are the same colours setModeEnabled uses, so a
                    // read-back from the device looks identical to a click.
                    toggleButton.Background = new SolidColorBrush(Color.FromRgb(76, 175, 80)); // 綠色表示開啟
                }
                else
                {
                    toggleButton.Content = "OFF";
                    toggleButton.Background = new SolidColorBrush(Color.FromRgb(255, 107, 107)); // 紅色表示關閉
                }

                // 呼叫主視窗的Mode控制方法
                MainWindow mainWindow = Window.GetWindow(this) as MainWindow;
                if (mainWindow != null)
                {
                    // 只發送Mode指令，不改變Band設定
                    mainWindow.SendModeCommand(toggleButton.IsChecked == true);
                    // 發送命令給設備並主動讀取Mode回報
                    Thread.Sleep(100);
                    // Sleep blocks the UI thread for 100 ms, giving the device time to apply the
                    // command before ReadModeEnabled asks for it back. The page does not respond
                    // during that pause.
                    mainWindow.ReadModeEnabled();
                }
            }
        }

        /// <summary>
        /// Band 按鈕事件處理（兼容TriBar）
        /// </summary>
        private void BandToggle_Click(object sender, RoutedEventArgs e)
        {
            ToggleButton toggleButton = sender as ToggleButton;
            if (toggleButton != null)
            {
                // 更新按鈕顯示 - 直接使用 ToggleButton 本身
                if (toggleButton.IsChecked == true)
                {
                    // Checked means wide band and unchecked means narrow, the same mapping
                    // setBandSetting uses.
                    toggleButton.Content = "Wide";
                    toggleButton.Background = new SolidColorBrush(Color.FromRgb(76, 175, 80)); // 綠色表示開啟
                }
                else
                {
                    toggleButton.Content = "Narrow";
                    toggleButton.Background = new SolidColorBrush(Color.FromRgb(255, 107, 107)); // 紅色表示關閉
                }

                // 呼叫主視窗的Band控制方法
                MainWindow mainWindow = Window.GetWindow(this) as MainWindow;
                if (mainWindow != null)
                {

                    // 只發送Band指令，不改變Mode設定
                    mainWindow.SendBandCommand(toggleButton.IsChecked == true);
                    // 發送命令給設備並主動讀取Band回報
                    Thread.Sleep(100);
                    // Same 100 ms pause between the send and the read-back as for Mode.
                    mainWindow.ReadBandSetting();
                }
            }
        }

        /// <summary>
        /// Volume Level CheckBox 事件處理 - 互斥選擇
        /// </summary>
        private void VolumeGroupRadio_Checked(object sender, RoutedEventArgs e)
        {
            // setVolumeLevel raises Checked synchronously while this flag is set, so levels read
            // from the device are not sent back to it.
            if (isUpdatingVolumeGroupUI)
            {
                return;
            }

            RadioButton radioButton = sender as RadioButton;
            // Tag holds the strings 0, 1 and 2 from the XAML, which int.Parse turns into the
            // level. Only Checked is wired, and clicking the button that is already checked does
            // not raise it again, so that sends nothing.
            if (radioButton != null && radioButton.Tag != null)
            {
                // 獲取點擊的Volume Level值
                int volumeLevel = int.Parse(radioButton.Tag.ToString());

                // 保持點擊的項目選中
                radioButton.IsChecked = true;

                // 呼叫主視窗的Volume Level控制方法
                MainWindow mainWindow = Window.GetWindow(this) as MainWindow;
                if (mainWindow != null)
                {
                    mainWindow.SendVolumeGroupCommand(volumeLevel);
                }
            }
        }
        #endregion
        #region Button Type
        /// <summary>
        /// ButtonType 按鈕事件處理（兼容TriBar）
        /// </summary>
        private void ButtonTypeToggle_Click(object sender, RoutedEventArgs e)
        {
            // Checked selects PTT and unchecked selects Gamepad. As with Mode, the state is sent,
            // then read back after 100 ms.
            ToggleButton toggleButton = sender as ToggleButton;
            if (toggleButton != null)
            {
                // 更新按鈕顯示
                if (toggleButton.IsChecked == true)
                {
                    toggleButton.Content = "PTT";
                    toggleButton.Background = new SolidColorBrush(Color.FromRgb(76, 175, 80)); // 綠色表示PTT模式
                }
                else
                {
                    toggleButton.Content = "Gamepad";
                    toggleButton.Background = new SolidColorBrush(Color.FromRgb(255, 107, 107)); // 紅色表示Gamepad模式
                }

                // 呼叫主視窗的ButtonType控制方法
                MainWindow mainWindow = Window.GetWindow(this) as MainWindow;
                if (mainWindow != null)
                {
                    mainWindow.SendButtonTypeCommand(toggleButton.IsChecked == true);
                    // 發送命令後延遲再讀取設備回應
                    Thread.Sleep(100);
                    mainWindow.ReadButtonType();
                }
            }
        }

        /// <summary>
        /// 設定ButtonType按鈕的狀態（TriBar優化版，零閃爍）
        /// </summary>
        /// <param name="isPTTButton">true=PTT模式, false=Gamepad模式</param>
        public void setButtonType(bool isPTTButton)
        {
            // 抑制事件觸發
            ButtonTypeToggle.IsChecked = isPTTButton;

            // 更新顯示
            if (isPTTButton)
            {
                // IsChecked set in code raises Checked or Unchecked but never Click, so
                // ButtonTypeToggle_Click does not run. That keeps a value read from the device
                // from being sent back to it.
                ButtonTypeToggle.Content = "PTT";
                ButtonTypeToggle.Background = new SolidColorBrush(Color.FromRgb(76, 175, 80)); // 綠色
            }
            else
            {
                ButtonTypeToggle.Content = "Gamepad";
                ButtonTypeToggle.Background = new SolidColorBrush(Color.FromRgb(255, 107, 107)); // 紅色
            }
        }
        #endregion


        #region BeepTone
        /// <summary>
        /// BeepTone 按鈕事件處理（TriBar優化版，零閃爍）
        /// </summary>
        private void BeepToneToggle_Click(object sender, RoutedEventArgs e)
        {
            // Checked turns the beep tone on; the command is followed by the same 100 ms pause and
            // read-back as the other toggles.
            ToggleButton toggleButton = sender as ToggleButton;
            if (toggleButton != null)
            {
                // 更新按鈕顯示 
                if (toggleButton.IsChecked == true)
                {
                    toggleButton.Content = "ON";
                    toggleButton.Background = new SolidColorBrush(Color.FromRgb(76, 175, 80)); // 綠色表示開啟
                }
                else
                {
                    toggleButton.Content = "OFF";
                    toggleButton.Background = new SolidColorBrush(Color.FromRgb(255, 107, 107)); // 紅色表示關閉
                }

                // 呼叫主視窗的BeepTone控制方法
                MainWindow mainWindow = Window.GetWindow(this) as MainWindow;
                if (mainWindow != null)
                {
                    mainWindow.SendBeepToneCommand(toggleButton.IsChecked == true);
                    // 發送命令後延遲再讀取設備回應
                    Thread.Sleep(100);
                    mainWindow.ReadBeepTone();
                }
            }
        }

        /// <summary>
        /// 設定BeepTone按鈕的狀態（TriBar優化版，零閃爍）
        /// </summary>
        /// <param name="isBeepOn">true=打開, false=關閉</param>
        public void setBeepTone(bool isBeepOn)
        {
            // 抑制事件觸發
            BeepToneToggle.IsChecked = isBeepOn;

            // 更新顯示
            if (isBeepOn)
            {
                // Only the look changes here, with the same text and colours as
                // BeepToneToggle_Click. The IsChecked change above does not raise Click.
                BeepToneToggle.Content = "ON";
                BeepToneToggle.Background = new SolidColorBrush(Color.FromRgb(76, 175, 80)); // 綠色
            }
            else
            {
                BeepToneToggle.Content = "OFF";
                BeepToneToggle.Background = new SolidColorBrush(Color.FromRgb(255, 107, 107)); // 紅色
            }
        }

        #endregion
        #region Band & Mode
        /// <summary>
        /// 設定Band按鈕的狀態（TriBar優化版，零閃爍）
        /// </summary>
        /// <param name="isWideband">true=Wide, false=Narrow</param>
        public void setBandSetting(bool isWideband)
        {
            // 抑制事件觸發
            BandToggle.IsChecked = isWideband;

            // 更新顯示
            if (isWideband)
            {
                // Wide is green and Narrow is red, matching BandToggle_Click; as with the other
                // setters, nothing is sent.
                BandToggle.Content = "Wide";
                BandToggle.Background = new SolidColorBrush(Color.FromRgb(76, 175, 80)); // 綠色
            }
            else
            {
                BandToggle.Content = "Narrow";
                BandToggle.Background = new SolidColorBrush(Color.FromRgb(255, 107, 107)); // 紅色
            }
        }

        /// <summary>
        /// 設定Mode按鈕的狀態（TriBar優化版，零閃爍）
        /// </summary>
        /// <param name="isEnabled">true=開啟Mode, false=關閉Mode</param>
        public void setModeEnabled(bool isEnabled)
        {
            // 抑制事件觸發
            ModeToggle.IsChecked = isEnabled;

            // 更新顯示
            if (isEnabled)
            {
                // Matches ModeToggle_Click's ON and OFF look; setting IsChecked in code does not
                // raise Click, so no Mode command goes out.
                ModeToggle.Content = "ON";
                ModeToggle.Background = new SolidColorBrush(Color.FromRgb(76, 175, 80)); // 綠色
            }
            else
            {
                ModeToggle.Content = "OFF";     
                ModeToggle.Background = new SolidColorBrush(Color.FromRgb(255, 107, 107)); // 紅色
            }
        }
        /// <summary>
        /// True only while setVolumeLevel runs; VolumeGroupRadio_Checked returns at once while it
        /// is set.
        /// </summary>
        private bool isUpdatingVolumeGroupUI = false;
        /// <summary>
        /// 設定Volume Level選中狀態
        /// </summary>
        /// <param name="level">Volume Level值 (0-2)</param>
        public void setVolumeLevel(int level)
        {
            // 設置標誌，阻止在Checked事件中發送USB命令
            isUpdatingVolumeGroupUI = true;

            // 設置RadioButton的IsChecked為true
            VolumeLowRadio.IsChecked = (level == 0);
            // Each button is set from its own comparison, so a level outside 0 to 2 leaves all
            // three unchecked. With the shared GroupName, checking one also unchecks the others,
            // and every Checked event raised along the way is ignored because of the flag.
            VolumeMidRadio.IsChecked = (level == 1);
            VolumeHighRadio.IsChecked = (level == 2);

            // 清除標誌
            isUpdatingVolumeGroupUI = false;
        }
        #endregion
    }
}
