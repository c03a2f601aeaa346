/*
 * Builds the main window's look and wiring: five 80-pixel navigation tiles stacked in one column,
 * each tied to a tab page, the tray icon and its context menu, the More menu, a hidden
 * color-choice panel, and the form's caption buttons and window settings. Every control and menu
 * item it touches is a field of MainForm that must already exist when
 * InitializeTabItemsMenusAndForm runs, because the method only sets properties and attaches
 * handlers to them. Several handlers are shared: the tray menu and the More menu call the same
 * methods for settings, debug log and about. Once all properties are set, it closes the layout
 * batch or initialization batch of each container, grid and list, ending with the form itself, so
 * layout runs on the finished control tree.
 */
namespace MasterRoutine
{
    partial class MainForm
    {
        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// Must run exactly once and only after all the fields it uses have been constructed.
        /// Handlers are attached with +=, so a second call would subscribe every handler again and
        /// each click, tick or form event would then run its handler twice.
        /// </summary>
        private void InitializeTabItemsMenusAndForm()
        {
            // Loads objects from the resource set stored for the MainForm type by key. Below it
            // supplies the color panel's RightBottom image and the window icon, so those two keys
            // must stay present in that resource set.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            // The three caption buttons are locals, not fields. Once they are added to
            // SystemButtons further down, that collection is the only way to reach them, and the
            // Name given to each is the only value that tells them apart.
            DSkin.Forms.SystemButton systemButton1 = new DSkin.Forms.SystemButton();
            DSkin.Forms.SystemButton systemButton2 = new DSkin.Forms.SystemButton();
            DSkin.Forms.SystemButton systemButton3 = new DSkin.Forms.SystemButton();
            //
            // dTabItemDisplay
            //
            this.dTabItemDisplay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            // Border widths of zero on every side, here and on the other four tiles, let the 80 ×
            // 80 tiles meet edge to edge. Each tile's Location is exactly 80 pixels below the one
            // before, so there is no gap to fill.
            this.dTabItemDisplay.BackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.dTabItemDisplay.BackgroundRender.BorderWidth = 0;
            this.dTabItemDisplay.BaseColor = System.Drawing.Color.Empty;
            this.dTabItemDisplay.Borders.AllWidth = 0;
            this.dTabItemDisplay.Borders.BottomWidth = 0;
            this.dTabItemDisplay.Borders.LeftWidth = 0;
            this.dTabItemDisplay.Borders.RightWidth = 0;
            this.dTabItemDisplay.Borders.TopWidth = 0;
            this.dTabItemDisplay.ButtonBorderColor = System.Drawing.Color.Empty;
            this.dTabItemDisplay.ButtonBorderWidth = 0;
            this.dTabItemDisplay.EffectColor = System.Drawing.Color.Transparent;
            this.dTabItemDisplay.Font = new System.Drawing.Font("微软雅黑", 12F);
            // With four arguments FromArgb takes alpha first: 160 of 255 (about 63% opaque) white,
            // so the background shows through the caption. The three-argument form used for
            // SelectedForeColor gives a fully opaque color.
            this.dTabItemDisplay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dTabItemDisplay.HoverColor = System.Drawing.Color.Empty;
            this.dTabItemDisplay.Image = global::MasterRoutine.Properties.Resources.MainForm_DisplayNormal;
            // The 30 × 30 icon is moved 10 pixels down, so it ends at 10 + 30 = 40 pixels. That
            // matches this tile's 40-pixel top text padding set further down.
            this.dTabItemDisplay.ImageOffset = new System.Drawing.Point(0, 10);
            this.dTabItemDisplay.ImageSize = new System.Drawing.Size(30, 30);
            // The first tile sits at y 0. The others follow at 80, 160, 240 and 320, so the column
            // ends at y 400. Inserting or removing a tile means moving every later Location by 80.
            this.dTabItemDisplay.Location = new System.Drawing.Point(0, 0);
            this.dTabItemDisplay.Name = "dTabItemDisplay";
            // The unselected background is 180-alpha black, a darkening tint. Together with the
            // selected values below, these two sets of colors and images are what the tile
            // switches between.
            this.dTabItemDisplay.NormaledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.dTabItemDisplay.NormaledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dTabItemDisplay.NormaledImage = global::MasterRoutine.Properties.Resources.MainForm_DisplayNormal;
            this.dTabItemDisplay.PressColor = System.Drawing.Color.Empty;
            this.dTabItemDisplay.Radius = 0;
            this.dTabItemDisplay.RoundStyle = DSkin.Common.RoundStyle.None;
            // The selected scheme reverses the normal one: a translucent white background (alpha
            // 160), opaque dark blue text (0, 51, 102) and the Select image. All five tiles repeat
            // these exact values, so a color change has to be made on each tile.
            this.dTabItemDisplay.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dTabItemDisplay.SelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.dTabItemDisplay.SelectedImage = global::MasterRoutine.Properties.Resources.MainForm_DisplaySelect;
            this.dTabItemDisplay.ShowBorder = false;
            this.dTabItemDisplay.ShowButtonBorder = true;
            this.dTabItemDisplay.Size = new System.Drawing.Size(80, 80);
            // Links the tile to the page it brings up. Each of the five tiles points at a
            // different page field.
            this.dTabItemDisplay.TabPage = this.dTabPageDisplay;
            // Tag holds a plain string key for the tile. The keys do not always match the field
            // names: the Operation tile uses "replace" and the Setting tile uses "device". Any
            // code that compares against Tag must use the strings exactly as written here.
            this.dTabItemDisplay.Tag = "display";
            this.dTabItemDisplay.Text = "主页";
            this.dTabItemDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // The top padding pushes the caption below the icon. This tile uses 40, and the other
            // four tiles use 35 with the same icon offset and size.
            this.dTabItemDisplay.TextInnerPadding = new System.Windows.Forms.Padding(0, 40, 0, 0);
            //
            // dTabItemCensus
            //
            this.dTabItemCensus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            // The Census tile repeats the Display tile's settings except for its images, its
            // Location of y 80, its TabIndex, its page, its Tag and a 35-pixel caption padding.
            this.dTabItemCensus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.dTabItemCensus.BackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.dTabItemCensus.BackgroundRender.BorderWidth = 0;
            this.dTabItemCensus.BaseColor = System.Drawing.Color.Empty;
            this.dTabItemCensus.Borders.AllWidth = 0;
            this.dTabItemCensus.Borders.BottomWidth = 0;
            this.dTabItemCensus.Borders.LeftWidth = 0;
            this.dTabItemCensus.Borders.RightWidth = 0;
            this.dTabItemCensus.Borders.TopWidth = 0;
            this.dTabItemCensus.ButtonBorderColor = System.Drawing.Color.Empty;
            this.dTabItemCensus.ButtonBorderWidth = 0;
            this.dTabItemCensus.EffectColor = System.Drawing.Color.Transparent;
            this.dTabItemCensus.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dTabItemCensus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dTabItemCensus.HoverColor = System.Drawing.Color.Empty;
            this.dTabItemCensus.Image = global::MasterRoutine.Properties.Resources.MainForm_CensusNormal;
            this.dTabItemCensus.ImageOffset = new System.Drawing.Point(0, 10);
            this.dTabItemCensus.ImageSize = new System.Drawing.Size(30, 30);
            // Second tile in the column, starting where the Display tile ends: 0 + 80.
            this.dTabItemCensus.Location = new System.Drawing.Point(0, 80);
            this.dTabItemCensus.Name = "dTabItemCensus";
            this.dTabItemCensus.NormaledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.dTabItemCensus.NormaledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dTabItemCensus.NormaledImage = global::MasterRoutine.Properties.Resources.MainForm_CensusNormal;
            this.dTabItemCensus.PressColor = System.Drawing.Color.Empty;
            this.dTabItemCensus.Radius = 0;
            this.dTabItemCensus.RoundStyle = DSkin.Common.RoundStyle.None;
            this.dTabItemCensus.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dTabItemCensus.SelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.dTabItemCensus.SelectedImage = global::MasterRoutine.Properties.Resources.MainForm_CensusSelect;
            this.dTabItemCensus.ShowBorder = false;
            this.dTabItemCensus.ShowButtonBorder = true;
            this.dTabItemCensus.Size = new System.Drawing.Size(80, 80);
            // Unlike the Display tile, the other four tiles each set an explicit TabIndex.
            this.dTabItemCensus.TabIndex = 6;
            this.dTabItemCensus.TabPage = this.dTabPageCensus;
            this.dTabItemCensus.Tag = "census";
            this.dTabItemCensus.Text = "统计";
            this.dTabItemCensus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dTabItemCensus.TextInnerPadding = new System.Windows.Forms.Padding(0, 35, 0, 0);
            //
            // dTabItemOperation
            //
            this.dTabItemOperation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dTabItemOperation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.dTabItemOperation.BackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.dTabItemOperation.BackgroundRender.BorderWidth = 0;
            this.dTabItemOperation.BaseColor = System.Drawing.Color.Empty;
            this.dTabItemOperation.Borders.AllWidth = 0;
            this.dTabItemOperation.Borders.BottomWidth = 0;
            this.dTabItemOperation.Borders.LeftWidth = 0;
            this.dTabItemOperation.Borders.RightWidth = 0;
            this.dTabItemOperation.Borders.TopWidth = 0;
            this.dTabItemOperation.ButtonBorderColor = System.Drawing.Color.Empty;
            this.dTabItemOperation.ButtonBorderWidth = 0;
            this.dTabItemOperation.EffectColor = System.Drawing.Color.Transparent;
            this.dTabItemOperation.Font = new System.Drawing.Font("微软雅黑", 12F);
            // The Operation tile starts with its BackColor, ForeColor and Image set to the
            // selected values, not the normal ones. At startup it is therefore drawn in the
            // selected scheme while the other four tiles use the normal scheme.
            this.dTabItemOperation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.dTabItemOperation.HoverColor = System.Drawing.Color.Empty;
            this.dTabItemOperation.Image = global::MasterRoutine.Properties.Resources.MainForm_OperationSelect;
            this.dTabItemOperation.ImageOffset = new System.Drawing.Point(0, 10);
            this.dTabItemOperation.ImageSize = new System.Drawing.Size(30, 30);
            // Third tile, at 80 × 2 = 160.
            this.dTabItemOperation.Location = new System.Drawing.Point(0, 160);
            this.dTabItemOperation.Name = "dTabItemOperation";
            this.dTabItemOperation.NormaledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.dTabItemOperation.NormaledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dTabItemOperation.NormaledImage = global::MasterRoutine.Properties.Resources.MainForm_OperationNormal;
            this.dTabItemOperation.PressColor = System.Drawing.Color.Empty;
            this.dTabItemOperation.Radius = 0;
            this.dTabItemOperation.RoundStyle = DSkin.Common.RoundStyle.None;
            this.dTabItemOperation.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dTabItemOperation.SelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.dTabItemOperation.SelectedImage = global::MasterRoutine.Properties.Resources.MainForm_OperationSelect;
            this.dTabItemOperation.ShowBorder = false;
            this.dTabItemOperation.ShowButtonBorder = true;
            this.dTabItemOperation.Size = new System.Drawing.Size(80, 80);
            this.dTabItemOperation.TabIndex = 3;
            // Linked to dTabPageReplace, and its Tag "replace" follows that page's name rather
            // than the tile's own field name.
            this.dTabItemOperation.TabPage = this.dTabPageReplace;
            this.dTabItemOperation.Tag = "replace";
            this.dTabItemOperation.Text = "操作";
            this.dTabItemOperation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dTabItemOperation.TextInnerPadding = new System.Windows.Forms.Padding(0, 35, 0, 0);
            //
            // dTabItemQuery
            //
            this.dTabItemQuery.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.dTabItemQuery.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.dTabItemQuery.BackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.dTabItemQuery.BackgroundRender.BorderWidth = 0;
            this.dTabItemQuery.BaseColor = System.Drawing.Color.Empty;
            this.dTabItemQuery.Borders.AllWidth = 0;
            this.dTabItemQuery.Borders.BottomWidth = 0;
            this.dTabItemQuery.Borders.LeftWidth = 0;
            this.dTabItemQuery.Borders.RightWidth = 0;
            this.dTabItemQuery.Borders.TopWidth = 0;
            this.dTabItemQuery.ButtonBorderColor = System.Drawing.Color.Empty;
            this.dTabItemQuery.ButtonBorderWidth = 0;
            this.dTabItemQuery.EffectColor = System.Drawing.Color.Transparent;
            this.dTabItemQuery.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dTabItemQuery.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dTabItemQuery.HoverColor = System.Drawing.Color.Empty;
            this.dTabItemQuery.Image = global::MasterRoutine.Properties.Resources.MainForm_QueryNormal;
            this.dTabItemQuery.ImageOffset = new System.Drawing.Point(0, 10);
            this.dTabItemQuery.ImageSize = new System.Drawing.Size(30, 30);
            // Fourth tile, at 80 × 3 = 240.
            this.dTabItemQuery.Location = new System.Drawing.Point(0, 240);
            this.dTabItemQuery.Name = "dTabItemQuery";
            this.dTabItemQuery.NormaledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.dTabItemQuery.NormaledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dTabItemQuery.NormaledImage = global::MasterRoutine.Properties.Resources.MainForm_QueryNormal;
            this.dTabItemQuery.PressColor = System.Drawing.Color.Empty;
            this.dTabItemQuery.Radius = 0;
            this.dTabItemQuery.RoundStyle = DSkin.Common.RoundStyle.None;
            this.dTabItemQuery.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dTabItemQuery.SelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.dTabItemQuery.SelectedImage = global::MasterRoutine.Properties.Resources.MainForm_QuerySelect;
            this.dTabItemQuery.ShowBorder = false;
            this.dTabItemQuery.ShowButtonBorder = true;
            this.dTabItemQuery.Size = new System.Drawing.Size(80, 80);
            this.dTabItemQuery.TabIndex = 5;
            this.dTabItemQuery.TabPage = this.dTabPageQuery;
            this.dTabItemQuery.Tag = "query";
            this.dTabItemQuery.Text = "查询";
            this.dTabItemQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dTabItemQuery.TextInnerPadding = new System.Windows.Forms.Padding(0, 35, 0, 0);
            //
            // dTabItemSetting
            //
            this.dTabItemSetting.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.dTabItemSetting.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.dTabItemSetting.BackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.dTabItemSetting.BackgroundRender.BorderWidth = 0;
            this.dTabItemSetting.BaseColor = System.Drawing.Color.Empty;
            this.dTabItemSetting.Borders.AllWidth = 0;
            this.dTabItemSetting.Borders.BottomWidth = 0;
            this.dTabItemSetting.Borders.LeftWidth = 0;
            this.dTabItemSetting.Borders.RightWidth = 0;
            this.dTabItemSetting.Borders.TopWidth = 0;
            this.dTabItemSetting.ButtonBorderColor = System.Drawing.Color.Empty;
            this.dTabItemSetting.ButtonBorderWidth = 0;
            this.dTabItemSetting.EffectColor = System.Drawing.Color.Transparent;
            this.dTabItemSetting.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dTabItemSetting.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dTabItemSetting.HoverColor = System.Drawing.Color.Empty;
            this.dTabItemSetting.Image = global::MasterRoutine.Properties.Resources.MainForm_DeviceNormal;
            this.dTabItemSetting.ImageOffset = new System.Drawing.Point(0, 10);
            this.dTabItemSetting.ImageSize = new System.Drawing.Size(30, 30);
            // Fifth and last tile, at 80 × 4 = 320, which puts the bottom of the column at 400.
            this.dTabItemSetting.Location = new System.Drawing.Point(0, 320);
            this.dTabItemSetting.Name = "dTabItemSetting";
            this.dTabItemSetting.NormaledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.dTabItemSetting.NormaledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dTabItemSetting.NormaledImage = global::MasterRoutine.Properties.Resources.MainForm_DeviceNormal;
            this.dTabItemSetting.PressColor = System.Drawing.Color.Empty;
            this.dTabItemSetting.Radius = 0;
            this.dTabItemSetting.RoundStyle = DSkin.Common.RoundStyle.None;
            this.dTabItemSetting.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dTabItemSetting.SelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.dTabItemSetting.SelectedImage = global::MasterRoutine.Properties.Resources.MainForm_DeviceSelect;
            this.dTabItemSetting.ShowBorder = false;
            this.dTabItemSetting.ShowButtonBorder = true;
            this.dTabItemSetting.Size = new System.Drawing.Size(80, 80);
            this.dTabItemSetting.TabIndex = 4;
            this.dTabItemSetting.TabPage = this.dTabPageSetting;
            // Tag "device" and the Device images belong to the tile held in dTabItemSetting, which
            // is linked to dTabPageSetting.
            this.dTabItemSetting.Tag = "device";
            this.dTabItemSetting.Text = "配置";
            this.dTabItemSetting.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dTabItemSetting.TextInnerPadding = new System.Windows.Forms.Padding(0, 35, 0, 0);


            //
            // niTray
            //
            this.niTray.ContextMenuStrip = this.cmsTray;
            this.niTray.Text = "MasterRoutine";
            // Double-clicking the icon runs NiTray_MouseDoubleClick. The context menu assigned
            // just above opens on right-click with no handler needed here.
            this.niTray.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.NiTray_MouseDoubleClick);
            //
            // cmsTray
            //           
            this.cmsTray.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiTraySettings,
            this.tsmiTrayDebug,
            this.tsmiTrayAbout,
            this.tsmi,
            this.tsmiTrayShow,
            this.tsmiTrayExit});
            // Items show top to bottom in the order passed to AddRange: settings, debug, about,
            // tsmi, show, exit. A ToolStripItem can have only one owner at a time, which is why
            // the More menu below gets its own item objects instead of reusing these.
            this.cmsTray.Name = "cmsTray";
            // The recorded height fits the items: five 22-pixel entries plus the 6-pixel tsmi give
            // 5 × 22 + 6 = 116, leaving 4 pixels for the strip's own edges. Each item is 100 wide
            // inside the 101-wide strip.
            this.cmsTray.Size = new System.Drawing.Size(101, 120);

            //tsmiTraySettings
            this.tsmiTraySettings.Image = Properties.Resources.MainForm_cmsTray_Setting;
            this.tsmiTraySettings.Name = "tsmiTraySettings";
            this.tsmiTraySettings.Size = new System.Drawing.Size(100, 22);
            this.tsmiTraySettings.Text = "设置";
            // The same TsmiTraySettings_Click method is also attached to tsmiMoreSettings. A
            // change to that handler affects both the tray menu and the More menu.
            this.tsmiTraySettings.Click += new System.EventHandler(this.TsmiTraySettings_Click);

            //tsmiTrayDebug                        
            this.tsmiTrayDebug.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiTrayShowDebugLog});
            // No Click handler is attached to tsmiTrayDebug. It serves only as the parent whose
            // dropdown holds the debug log entry added above.
            this.tsmiTrayDebug.Image = Properties.Resources.MainForm_cmsTray_Debug;
            this.tsmiTrayDebug.Name = "tsmiTrayDebug";
            this.tsmiTrayDebug.Size = new System.Drawing.Size(100, 22);
            this.tsmiTrayDebug.Text = "调试";
            //tsmiTrayShowDebugLog                               
            this.tsmiTrayShowDebugLog.Image = Properties.Resources.MainForm_cmsTray_Debug_Logs;
            this.tsmiTrayShowDebugLog.Name = "tsmiTrayShowDebugLog";
            this.tsmiTrayShowDebugLog.Size = new System.Drawing.Size(133, 22);
            this.tsmiTrayShowDebugLog.Text = "调试日志...";
            // TsmiTrayShowDebugLog_Click is shared with tsmiMoreShowDebugLog, so both menus open
            // the debug log through one method.
            this.tsmiTrayShowDebugLog.Click += new System.EventHandler(this.TsmiTrayShowDebugLog_Click);

            //tsmiTrayAbout
            this.tsmiTrayAbout.Image = Properties.Resources.MainForm_cmsTray_About;
            this.tsmiTrayAbout.Name = "tsmiTrayAbout";
            this.tsmiTrayAbout.Size = new System.Drawing.Size(100, 22);
            this.tsmiTrayAbout.Text = "关于";
            this.tsmiTrayAbout.Click += new System.EventHandler(this.TsmiTrayAbout_Click);

            //tsmi
            this.tsmi.Name = "tsmi";
            // tsmi has no text, image or handler. Its 6-pixel height, against 22 for the other
            // entries, makes it a thin divider between About and Show.
            this.tsmi.Size = new System.Drawing.Size(97, 6);

            //tsmiTrayShow
            this.tsmiTrayShow.Image = Properties.Resources.MainForm_cmsTray_display;
            this.tsmiTrayShow.Name = "tsmiTrayShow";
            this.tsmiTrayShow.Size = new System.Drawing.Size(100, 22);
            this.tsmiTrayShow.Text = "显示";
            this.tsmiTrayShow.Click += new System.EventHandler(this.TsmiTrayShow_Click);

            //tsmiTrayExit
            this.tsmiTrayExit.Image = Properties.Resources.MainForm_cmsTray_Signout;
            this.tsmiTrayExit.Name = "tsmiTrayExit";
            this.tsmiTrayExit.Size = new System.Drawing.Size(100, 22);
            this.tsmiTrayExit.Text = "退出";
            this.tsmiTrayExit.Click += new System.EventHandler(this.TsmiTrayExit_Click);
            //
            // timer
            //
            this.timer.Interval = 1000;
            // Timer_Tick is raised every 1000 ms, once a second, while the timer runs.
            this.timer.Tick += new System.EventHandler(this.Timer_Tick);
            //
            // cmsMore
            //           
            this.cmsMore.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiMoreSettings,
            this.tsmiMoreUpdates,
            this.tsmiMoreDebug,
            this.tsmiMoreAbout});
            this.cmsMore.Name = "cmsTray";
            // Each More menu item is 180 wide inside the 181-wide strip, the same one-pixel margin
            // as in the tray menu.
            this.cmsMore.Size = new System.Drawing.Size(181, 114);

            //tsmiMoreSettings
            this.tsmiMoreSettings.Image = Properties.Resources.MainForm_cmsTray_Setting;
            this.tsmiMoreSettings.Name = "tsmiMoreSettings";
            this.tsmiMoreSettings.Size = new System.Drawing.Size(180, 22);
            this.tsmiMoreSettings.Text = "设置";
            // Settings in the More menu reuses the tray's handler instead of having its own.
            this.tsmiMoreSettings.Click += new System.EventHandler(this.TsmiTraySettings_Click);

            //tsmiMoreUpdates
            this.tsmiMoreUpdates.Image = Properties.Resources.MainForm_cmsMore_Updates;
            this.tsmiMoreUpdates.Name = "tsmiMoreUpdates";
            this.tsmiMoreUpdates.Size = new System.Drawing.Size(180, 22);
            this.tsmiMoreUpdates.Text = "更新";
            this.tsmiMoreUpdates.Click += new System.EventHandler(this.TsmiMoreUpdates_Click);

            //tsmiMoreDebug                        
            this.tsmiMoreDebug.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiMoreShowDebugLog,
            this.tsmiMorePrintBoxCode,
            this.tsmiExportLv1Code,
            this.tsmiMoreDeleteBoxCode});

            // tsmiMoreDebug has no Click handler and acts only as the parent of four entries.
            // Three of those entries start hidden, so at first its dropdown shows only the debug
            // log item.
            this.tsmiMoreDebug.Image = Properties.Resources.MainForm_cmsTray_Debug;
            this.tsmiMoreDebug.Name = "tsmiMoreDebug";
            this.tsmiMoreDebug.Size = new System.Drawing.Size(180, 22);
            this.tsmiMoreDebug.Text = "调试";

            //tsmiMoreShowDebugLog
            this.tsmiMoreShowDebugLog.Image = Properties.Resources.MainForm_cmsTray_Debug_Logs;
            this.tsmiMoreShowDebugLog.Name = "tsmiMoreShowDebugLog";
            this.tsmiMoreShowDebugLog.Size = new System.Drawing.Size(180, 22);
            this.tsmiMoreShowDebugLog.Text = "调试日志...";
            // Shares the tray's debug log handler, the same method as tsmiTrayShowDebugLog.
            this.tsmiMoreShowDebugLog.Click += new System.EventHandler(this.TsmiTrayShowDebugLog_Click);

            // tsmiMorePrintBoxCode
            this.tsmiMorePrintBoxCode.Image = Properties.Resources.MainForm_cmsTray_display;
            this.tsmiMorePrintBoxCode.Name = "tsmiMorePrintBoxCode";
            this.tsmiMorePrintBoxCode.Size = new System.Drawing.Size(180, 22);
            this.tsmiMorePrintBoxCode.Text = "补印证批箱码";
            // Hidden items stay in the dropdown collection with their place and handler intact.
            // They appear in that position only when Visible is set to true at run time.
            this.tsmiMorePrintBoxCode.Visible = false;
            this.tsmiMorePrintBoxCode.Click += new System.EventHandler(this.TsmiMorePrintBoxCode_Click);

            // tsmiExportLv1Code
            this.tsmiExportLv1Code.Image = Properties.Resources.MainForm_cmsTray_display;
            this.tsmiExportLv1Code.Name = "tsmiExportLv1Code";
            this.tsmiExportLv1Code.Size = new System.Drawing.Size(180, 22);
            this.tsmiExportLv1Code.Text = "从数据库导出盒码";
            // Starts hidden like the print item above. Its Click handler is attached anyway, so it
            // works as soon as the item is made visible.
            this.tsmiExportLv1Code.Visible = false;
            this.tsmiExportLv1Code.Click += new System.EventHandler(this.TsmiExportLv1Code_Click);
            //tsmiMoreAbout
            this.tsmiMoreAbout.Image = Properties.Resources.MainForm_cmsTray_About;
            this.tsmiMoreAbout.Name = "tsmiMoreAbout";
            this.tsmiMoreAbout.Size = new System.Drawing.Size(180, 22);
            this.tsmiMoreAbout.Text = "关于";
            // About in the More menu calls the same handler as About in the tray menu.
            this.tsmiMoreAbout.Click += new System.EventHandler(this.TsmiTrayAbout_Click);
            
            // 
            // dPanelColorOptions
            // 
            this.dPanelColorOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            // Anchoring only to the top and right edges keeps the panel at a fixed distance from
            // the form's right edge when the window is resized or maximized, instead of from the
            // left.
            this.dPanelColorOptions.BackColor = System.Drawing.Color.Transparent;
            this.dPanelColorOptions.BackgroundImage = global::MasterRoutine.Properties.Resources.MainForm_ColorPanel;
            this.dPanelColorOptions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.dPanelColorOptions.Controls.Add(this.dListBoxColorOptions);
            // At the 1024-pixel design width, the panel's right edge is 799 + 180 = 979, which
            // leaves 1024 − 979 = 45 pixels to the right. The anchor keeps that 45-pixel gap at
            // any width.
            this.dPanelColorOptions.Location = new System.Drawing.Point(799, 23);
            this.dPanelColorOptions.Name = "dPanelColorOptions";
            // The RightBottom image comes from the form's resource set under this exact key,
            // through the resource manager created at the top.
            this.dPanelColorOptions.RightBottom = ((System.Drawing.Image)(resources.GetObject("dPanelColorOptions.RightBottom")));
            this.dPanelColorOptions.Size = new System.Drawing.Size(180, 10);
            this.dPanelColorOptions.TabIndex = 5;
            this.dPanelColorOptions.Text = "dSkinPanel6";
            // The color panel starts hidden. It is added to the form's controls below but is not
            // drawn until Visible becomes true.
            this.dPanelColorOptions.Visible = false;
            // 
            // dListBoxColorOptions
            // 
            this.dListBoxColorOptions.BackColor = System.Drawing.Color.Transparent;
            this.dListBoxColorOptions.EnabledFloat = true;
            // The list is placed at offset (16, 40) inside dPanelColorOptions, so it moves
            // together with the anchored panel.
            this.dListBoxColorOptions.Location = new System.Drawing.Point(16, 40);
            this.dListBoxColorOptions.Name = "dListBoxColorOptions";
            this.dListBoxColorOptions.ScrollBarWidth = 12;
            this.dListBoxColorOptions.Size = new System.Drawing.Size(152, 105);
            this.dListBoxColorOptions.TabIndex = 0;
            this.dListBoxColorOptions.Text = "dSkinListBox1";
            this.dListBoxColorOptions.Ulmul = true;
            this.dListBoxColorOptions.Value = 0D;
            // Choosing an entry in the color list runs DListBoxColorOptions_ItemClick.
            this.dListBoxColorOptions.ItemClick += new System.EventHandler<DSkin.Controls.ItemClickEventArgs>(this.DListBoxColorOptions_ItemClick);

            //tsmiMoreDeleteBoxCode
            this.tsmiMoreDeleteBoxCode.Image = Properties.Resources.MainForm_cmsTray_display;
            // The delete item is set up after the color panel, but it was already added to
            // tsmiMoreDebug's dropdown earlier. The collection holds the same object, so setting
            // properties after the add changes the item already in the menu.
            this.tsmiMoreDeleteBoxCode.Name = "tsmiMoreDeleteBoxCode";
            this.tsmiMoreDeleteBoxCode.Size = new System.Drawing.Size(180, 22);
            this.tsmiMoreDeleteBoxCode.Text = "批量删除关联数据";
            this.tsmiMoreDeleteBoxCode.Visible = false;
            this.tsmiMoreDeleteBoxCode.Click += new System.EventHandler(this.TsmiMoreDeleteBoxCode_Click);
            // 
            // MainForm
            // 
            this.AnimationType = DSkin.Forms.AnimationTypes.ZoomIn;
            // With Font scaling, WinForms compares the running font's size with these 7 × 13
            // design dimensions and scales child controls by that ratio. Changing either value
            // alters how every control is sized on other DPI settings.
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.BackgroundImage = global::MasterRoutine.Properties.Resources.MainForm_BackgroundImage;
            this.CaptionColor = System.Drawing.Color.White;
            this.CaptionFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            // The 1024 × 768 client size is the design size that the pixel positions in this
            // method are worked out against. The window is then opened maximized further down.
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.CloseBox.HoverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(5)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.CloseBox.NormalColor = System.Drawing.Color.White;
            this.CloseBox.Radius = 3;
            this.CloseBox.ToolTip = "关闭";
            // Controls added earlier sit higher in the z-order. The color panel is added before
            // dPanelMainPage, so where they overlap it draws on top of the main page.
            this.Controls.Add(this.dPanelColorOptions);
            this.Controls.Add(this.dPanelMainPage);
            this.Font = new System.Drawing.Font("宋体", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HaloColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.HaloSize = 1;
            // The window icon is read from the form's resource set under the "$this.Icon" key.
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2, 5, 2, 5);
            this.MaxBox.HoverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(5)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.MaxBox.NormalColor = System.Drawing.Color.White;
            this.MaxBox.PressBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(10)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.MaxBox.Radius = 3;
            this.MaxBox.ToolTip = "最大化";
            this.MinBox.HoverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(5)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.MinBox.NormalColor = System.Drawing.Color.White;
            this.MinBox.PressBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(10)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.MinBox.Radius = 3;
            this.MinBox.ToolTip = "最小化";
            // Stops the user from shrinking the window below 1024 × 768 when it is restored from
            // maximized.
            this.MinimumSize = new System.Drawing.Size(1024, 768);
            this.Name = "MainForm";
            this.NormalBox.HoverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(5)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.NormalBox.NormalColor = System.Drawing.Color.White;
            this.NormalBox.PressBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(10)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.NormalBox.Radius = 3;
            this.NormalBox.ToolTip = "还原";
            this.Padding = new System.Windows.Forms.Padding(-3, 0, -3, -3);
            this.ShowShadow = true;

            // The caption buttons have a 50-alpha grey hover tint and the same 80-alpha press tint
            // as the min, max and restore boxes above.
            systemButton1.HoverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            systemButton1.Image = global::MasterRoutine.Properties.Resources.MainForm_MoreButton;
            // "More", "Skin" and "Logs" are the only names given to the three extra caption
            // buttons. Any code that matches these buttons by name has to use these strings
            // exactly.
            systemButton1.Name = "More";
            systemButton1.PressBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(10)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            systemButton1.Radius = 3;
            systemButton1.ToolTip = "更多";

            systemButton2.HoverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            systemButton2.Image = global::MasterRoutine.Properties.Resources.MainForm_SkinButton;
            systemButton2.Name = "Skin";
            systemButton2.PressBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(10)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            systemButton2.Radius = 3;
            systemButton2.ToolTip = "皮肤";

            systemButton3.HoverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            systemButton3.Image = global::MasterRoutine.Properties.Resources.MainForm_BackButton;
            systemButton3.Name = "Logs";
            systemButton3.PressBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(10)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            systemButton3.Radius = 3;
            systemButton3.ToolTip = "反馈";
            
            // Buttons are added in the order More, Skin, Logs. That collection order is the order
            // they are placed in on the caption bar.
            this.SystemButtons.Add(systemButton1);
            this.SystemButtons.Add(systemButton2);
            this.SystemButtons.Add(systemButton3);
            this.Text = "Main Page";
            // The form opens maximized, so at startup the anchored controls are laid out for the
            // screen size rather than the 1024 × 768 design size.
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            // Clicks on the caption buttons added above all go to MainForm_SystemButtonMouseClick.
            this.SystemButtonMouseClick += new System.EventHandler<DSkin.Forms.SystemButtonMouseClickEventArgs>(this.MainForm_SystemButtonMouseClick);
            // FormClosing fires before the close happens and can still cancel it; FormClosed fires
            // only once the form has actually closed. The two handlers run in that order.
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            // Load is raised before the form is first displayed, and Shown is raised after it
            // first appears, so MainForm_Load always runs before MainForm_Shown.
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.LocationChanged += new System.EventHandler(this.MainForm_LocationChanged);
            // Both SizeChanged and Resize are raised when the size changes, so
            // MainForm_SizeChanged and MainForm_Resize each run on the same resize.
            this.SizeChanged += new System.EventHandler(this.MainForm_SizeChanged);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            // ResumeLayout(false) ends a container's layout batch without forcing an immediate
            // layout pass. Every property set above is therefore in place before any layout runs.
            this.dPanelMainPage.ResumeLayout(false);
            this.dTabControlMain.ResumeLayout(false);
            this.dTabPageDisplay.ResumeLayout(false);
            this.dPanelDisplay.ResumeLayout(false);
            // Where PerformLayout follows ResumeLayout, it forces a layout pass right away for
            // that panel, so the panel's children are arranged without waiting for the form-level
            // pass.
            this.dPanelDisplay.PerformLayout();
            this.dPanelOptions.ResumeLayout(false);
            this.dPanelOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dListBoxLogs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dListBoxCounter)).EndInit();
            // Grids, list boxes and combo box inner lists implement ISupportInitialize. Each
            // EndInit closes that control's initialization batch so it applies the values set
            // during the batch together. Each call has to stay paired with the batch it ends.
            this.dTabControlCameraData.ResumeLayout(false);
            this.dTabPageCodeData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGridListDisplay)).EndInit();
            this.dTabPageLv1Data.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGridListLv1Data)).EndInit();
            this.dTabPageLv2Data.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGridListLv2Data)).EndInit();
            this.dTabPageUpload.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGridListUpLoad)).EndInit();
            this.dTabPageQuery.ResumeLayout(false);
            this.dPanelQuery.ResumeLayout(false);
            this.dPanelQuery.PerformLayout();
            this.dPanelQueryList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGridListQuery)).EndInit();
            this.dPanelQueryOptions.ResumeLayout(false);
            this.dPanelQueryOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dComboBoxQueryType.InnerListBox)).EndInit();
            this.dTabPageReplace.ResumeLayout(false);
            this.dPanelOperation.ResumeLayout(false);
            this.dPanelOperation.PerformLayout();
            this.dPanelCheckList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dListBoxResult)).EndInit();
            this.dPanelCheck.ResumeLayout(false);
            this.dPanelCheck.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dComboBoxCheckType.InnerListBox)).EndInit();
            this.dPanelPrinter.ResumeLayout(false);
            this.dPanelPrinter.PerformLayout();
            this.dPanelUpdate.ResumeLayout(false);
            this.dPanelUpdate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dComboBoxUpdateType.InnerListBox)).EndInit();
            this.dPanelDelete.ResumeLayout(false);
            this.dPanelDelete.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dComboBoxDeleteType.InnerListBox)).EndInit();
            this.dTabPageSetting.ResumeLayout(false);
            this.dPanelSetting.ResumeLayout(false);
            this.dTabPageCensus.ResumeLayout(false);
            this.dPanelCensus.ResumeLayout(false);
            this.dTabControlCensus.ResumeLayout(false);
            this.dTabPageOrderData.ResumeLayout(false);
            this.dTabPageOrderData.PerformLayout();
            this.dPanelCensusOptions.ResumeLayout(false);
            this.dPanelOrder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGridListOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dListBoxLoad)).EndInit();
            this.dTabPageLv1Lv2Data.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGridListLv1Lv2Data)).EndInit();
            // The two context menus get their layout batches closed here too. Their items were all
            // added and sized above, so their layout is worked out once for the final item list.
            this.cmsTray.ResumeLayout(false);
            this.cmsMore.ResumeLayout(false);
            this.dPanelColorOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dListBoxColorOptions)).EndInit();
            // The form's own layout batch is closed last, after every child container and grid.
            // The form is therefore laid out only once the whole control tree is finished.
            this.ResumeLayout(false);

        }

        #endregion

    }
}
