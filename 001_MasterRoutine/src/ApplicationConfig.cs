/*
 * Holds the program's window, theme, start-up and update settings as auto-properties that already
 * carry their defaults, so a new instance is usable before anything is loaded. The Category and
 * Description attributes group and label the properties when the object is shown in a
 * PropertyGrid, as ApplicationSettingsForm does. Properties with no Category appear in the grid's
 * default group.
 */
using SmartNet;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Traceability;

namespace MasterRoutine
{
    /// <summary>
    /// Window, theme, start-up and update settings, kept in ApplicationConfig.json in the personal
    /// folder.
    /// </summary>
    public class ApplicationConfig : SettingsBase<ApplicationConfig>
    {
        [Category("Application")]
        [Description("主窗体标题。")]
        public string MainFormName { get; set; } = "生产线追溯系统";

        [Category("Application")]
        [Description("本地数据库类型。")]
        public DBType DateBaseType { get; set; } = DBType.Sqlite;

        [Category("Application")]
        [Description("启动时不显示主窗体，只显示托盘图标。")]
        public bool SilentRun { get; set; } = false;

        [Category("Application")]
        [Description("显示托盘图标。")]
        public bool ShowTray { get; set; } = true;

        /// <summary>
        /// Starts as an empty array rather than null, so code can loop over it without a null check
        /// until something replaces it.
        /// </summary>
        [Category("Application")]
        [Description("随主窗体启动的外部程序。")]
        public string[] ExternalPrograms { get; set; } = new string[0];

        [Category("Update")]
        [Description("启动时检查更新。")]
        public bool AutoCheckUpdate { get; set; } = false;

        [Category("Update")]
        [Description("更新地址，此文件夹中存放 update_c.xml。")]
        public string CheckUpdateURL { get; set; } = "http://127.0.0.1/update";

        [Category("StartingForm")]
        [Description("启动窗体文字颜色。")]
        public Color StartingFormTextColor { get; set; } = Color.White;

        [Category("StartingForm")]
        [Description("启动窗体文字，空则使用默认文字。")]
        public string StartingFormTextContent { get; set; } = "";

        [Category("StartingForm")]
        [Description("启动窗体背景图片。")]
        public string StartingFormImagePath { get; set; } = "";

        [Category("MainForm")]
        [Description("主窗体背景图片。")]
        public string MainFormImagePath { get; set; } = "";

        [Category("MainForm")]
        [Description("使用背景图片，否则使用背景颜色。")]
        public bool UseBackgroundImage { get; set; } = true;

        /// <summary>
        /// The default equals the first entry of SkinBackColors below, so the preset list and the
        /// starting colour agree.
        /// </summary>
        [Category("MainForm")]
        [Description("背景颜色。")]
        public Color BackgroundColor { get; set; } = Color.FromArgb(0, 122, 204);

        /// <summary>
        /// Each instance gets its own new list of eight presets; FromArgb(r, g, b) gives every
        /// entry an alpha of 255.
        /// </summary>
        [Category("MainForm")]
        [Description("可选的背景颜色。")]
        public List<Color> SkinBackColors { get; set; } = new List<Color>
        {
            Color.FromArgb(0, 122, 204), Color.FromArgb(0, 159, 105), Color.FromArgb(200, 70, 50), Color.FromArgb(104, 33, 122),
            Color.FromArgb(64, 64, 64), Color.FromArgb(230, 126, 34), Color.FromArgb(41, 128, 185), Color.FromArgb(22, 160, 133)
        };

        [Category("MainForm")]
        [Description("记住主窗体位置。")]
        public bool RememberMainFormPosition { get; set; } = false;

        /// <summary>
        /// Has no Category or Description, so it shows in the grid's default group; Point.Empty (0,
        /// 0) is the starting value, paired with RememberMainFormPosition.
        /// </summary>
        public Point MainFormPosition { get; set; } = Point.Empty;

        [Category("MainForm")]
        [Description("记住主窗体大小。")]
        public bool RememberMainFormSize { get; set; } = false;

        public Size MainFormSize { get; set; } = Size.Empty;

        [Category("MainForm")]
        [Description("任务栏显示进度。")]
        public bool TaskbarProgressEnabled { get; set; } = true;

        [Category("Theme")]
        [Description("使用自定义主题。")]
        public bool UseCustomTheme { get; set; } = false;

        /// <summary>
        /// Starts from SmartTheme.GetPresets(); SelectedTheme starts at 0, and neither property
        /// carries a Category.
        /// </summary>
        public List<SmartTheme> Themes { get; set; } = SmartTheme.GetPresets();

        public int SelectedTheme { get; set; } = 0;
    }
}
