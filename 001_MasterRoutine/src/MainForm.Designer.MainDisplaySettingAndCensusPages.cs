/*
 * Lays out the main window's left navigation bar and its tab pages. The home page holds work-order
 * buttons, counters, logs and camera-data grids. The settings page holds six large buttons. The
 * census page holds the work-order grid, its action buttons and a relation grid. Every position
 * and size is in absolute pixels inside a 1024 x 737 area, so many values below are derived from
 * one another. The grid columns are created here and attached to their grids, and each Click and
 * SelectedIndexChanged event is bound to a MainForm method.
 */
namespace MasterRoutine
{
    partial class MainForm
    {
        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// Dereferences every control field it touches, so it must run after those fields are
        /// constructed; it sets properties and parent-child links but creates only the grid
        /// columns.
        /// </summary>
        private void InitializeMainDisplaySettingAndCensusPages()
        {
            // Columns 5 to 7 go to dGridListDisplay, 8 to 11 to dGridListLv1Data and 12 to 15 to
            // dGridListLv1Lv2Data; each object is added to exactly one grid.
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn5 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn6 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn7 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn8 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn9 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn10 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn11 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn12 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn13 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn14 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn15 = new DSkin.Controls.DSkinGridListColumn();
            // 
            // dPanelMainPage
            // 
            this.dPanelMainPage.Controls.Add(this.dTabControlMain);
            // Added after the tab control, so it sits lower in the z-order and is docked first: it
            // takes the left 80 px, and the Fill-docked tab control gets what remains. Swapping
            // the two Add calls would let the Fill control dock first and cover the bar.
            this.dPanelMainPage.Controls.Add(this.dTabBarMainPage);
            this.dPanelMainPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dPanelMainPage.Location = new System.Drawing.Point(0, 0);
            this.dPanelMainPage.Name = "dPanelMainPage";
            // 1024 x 737 is the whole area the two children split: 80 px for the bar plus 944 px
            // for the tab control.
            this.dPanelMainPage.Size = new System.Drawing.Size(1024, 737);
            this.dPanelMainPage.TabIndex = 0;
            // 
            // dTabBarMainPage
            // 
            this.dTabBarMainPage.Items.Add(this.dTabItemDisplay);
            // Five items listed in the same order as the five pages added to dTabControlMain
            // below; the third item is named Operation while the third page is named Replace.
            this.dTabBarMainPage.Items.Add(this.dTabItemCensus);
            this.dTabBarMainPage.Items.Add(this.dTabItemOperation);
            this.dTabBarMainPage.Items.Add(this.dTabItemQuery);
            this.dTabBarMainPage.Items.Add(this.dTabItemSetting);
            this.dTabBarMainPage.Dock = System.Windows.Forms.DockStyle.Left;
            this.dTabBarMainPage.Location = new System.Drawing.Point(0, 0);
            this.dTabBarMainPage.Name = "dTabBarMainPage";
            // Width 80 matches dTabControlMain's x of 80, and 80 + 944 = 1024.
            this.dTabBarMainPage.Size = new System.Drawing.Size(80, 737);
            this.dTabBarMainPage.TabIndex = 0;
            // 
            // dTabControlMain
            // 
            this.dTabControlMain.Controls.Add(this.dTabPageDisplay);
            this.dTabControlMain.Controls.Add(this.dTabPageCensus);
            // dTabPageReplace, dTabPageQuery and dTabPageSetting are added here but get no layout
            // of their own in this method.
            this.dTabControlMain.Controls.Add(this.dTabPageReplace);
            this.dTabControlMain.Controls.Add(this.dTabPageQuery);
            this.dTabControlMain.Controls.Add(this.dTabPageSetting);
            this.dTabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            // With SizeMode Fixed, an ItemSize height of 1 shrinks the tab headers to a 1 px
            // strip, so pages start at y = 1 and are 737 - 1 = 736 px tall.
            this.dTabControlMain.ItemSize = new System.Drawing.Size(0, 1);
            this.dTabControlMain.Location = new System.Drawing.Point(80, 0);
            this.dTabControlMain.Name = "dTabControlMain";
            this.dTabControlMain.SelectedIndex = 0;
            this.dTabControlMain.Size = new System.Drawing.Size(944, 737);
            this.dTabControlMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.dTabControlMain.TabIndex = 1;
            // 
            // dTabPageDisplay
            // 
            this.dTabPageDisplay.Controls.Add(this.dPanelDisplay);
            this.dTabPageDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dTabPageDisplay.Location = new System.Drawing.Point(0, 1);
            this.dTabPageDisplay.Name = "dTabPageDisplay";
            this.dTabPageDisplay.Size = new System.Drawing.Size(942, 736);
            this.dTabPageDisplay.TabIndex = 0;
            // The caption 主页 is set, but the 1 px header strip leaves no room to show it.
            this.dTabPageDisplay.Text = "主页";
            // 
            // dPanelDisplay
            // 
            this.dPanelDisplay.Controls.Add(this.dTabControlCameraData);
            // dTabControlCameraData is docked Right and takes x 401 to 942; the other four
            // children have fixed locations in the left 398 px and are not moved by docking.
            this.dPanelDisplay.Controls.Add(this.dPanelOptions);
            this.dPanelDisplay.Controls.Add(this.dListBoxCounter);
            this.dPanelDisplay.Controls.Add(this.dLabelLogData);
            this.dPanelDisplay.Controls.Add(this.dListBoxLogs);
            this.dPanelDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dPanelDisplay.Location = new System.Drawing.Point(0, 0);
            this.dPanelDisplay.Name = "dPanelDisplay";
            this.dPanelDisplay.Size = new System.Drawing.Size(942, 736);
            this.dPanelDisplay.TabIndex = 0;
            // 
            // dPanelOptions
            // 
            this.dPanelOptions.Controls.Add(this.dLabelOrderTitle);
            this.dPanelOptions.Controls.Add(this.dLabelWorkOrder);
            this.dPanelOptions.Controls.Add(this.dBaseControlSeparate);
            this.dPanelOptions.Controls.Add(this.dButtonOrder);
            this.dPanelOptions.Controls.Add(this.dButtonSwitch);
            this.dPanelOptions.Controls.Add(this.dButtonCheck);
            // Spans y 3 to 248; the counter list below starts at 253, leaving a 5 px gap.
            this.dPanelOptions.Location = new System.Drawing.Point(3, 3);
            this.dPanelOptions.Name = "dPanelOptions";
            this.dPanelOptions.Size = new System.Drawing.Size(395, 245);
            this.dPanelOptions.TabIndex = 0;
            // 
            // dLabelOrderTitle
            // 
            this.dLabelOrderTitle.Location = new System.Drawing.Point(10, 10);
            this.dLabelOrderTitle.Name = "dLabelOrderTitle";
            this.dLabelOrderTitle.Size = new System.Drawing.Size(120, 24);
            this.dLabelOrderTitle.TabIndex = 0;
            this.dLabelOrderTitle.Text = "当前工单";
            // 
            // dLabelWorkOrder
            // 
            this.dLabelWorkOrder.AutoSize = false;
            this.dLabelWorkOrder.Location = new System.Drawing.Point(10, 40);
            this.dLabelWorkOrder.Name = "dLabelWorkOrder";
            this.dLabelWorkOrder.Size = new System.Drawing.Size(375, 110);
            this.dLabelWorkOrder.TabIndex = 1;
            this.dLabelWorkOrder.Text = "";
            // 
            // dBaseControlSeparate
            // 
            this.dBaseControlSeparate.BackColor = System.Drawing.Color.Gray;
            this.dBaseControlSeparate.Location = new System.Drawing.Point(10, 160);
            this.dBaseControlSeparate.Name = "dBaseControlSeparate";
            this.dBaseControlSeparate.Size = new System.Drawing.Size(375, 1);
            this.dBaseControlSeparate.TabIndex = 2;
            // 
            // dButtonOrder
            // 
            this.dButtonOrder.Location = new System.Drawing.Point(10, 175);
            this.dButtonOrder.Name = "dButtonOrder";
            this.dButtonOrder.Size = new System.Drawing.Size(115, 60);
            this.dButtonOrder.TabIndex = 3;
            this.dButtonOrder.Text = "工单管理";
            this.dButtonOrder.Click += new System.EventHandler(this.DButtonOrder_Click);
            // 
            // dButtonSwitch
            // 
            this.dButtonSwitch.Location = new System.Drawing.Point(140, 175);
            this.dButtonSwitch.Name = "dButtonSwitch";
            this.dButtonSwitch.Size = new System.Drawing.Size(115, 60);
            this.dButtonSwitch.TabIndex = 4;
            // Tag starts as the string "1" rather than an int.
            this.dButtonSwitch.Tag = "1";
            this.dButtonSwitch.Text = "运行系统";
            // DButtonSwitch_Click handles this button; 运行系统 (run system) is its starting caption.
            this.dButtonSwitch.Click += new System.EventHandler(this.DButtonSwitch_Click);
            // 
            // dButtonCheck
            // 
            this.dButtonCheck.Location = new System.Drawing.Point(270, 175);
            this.dButtonCheck.Name = "dButtonCheck";
            this.dButtonCheck.Size = new System.Drawing.Size(115, 60);
            this.dButtonCheck.TabIndex = 5;
            this.dButtonCheck.Text = "软件复位";
            // The caption 软件复位 and the handler name DButtonCheck_Click differ; the handler is what
            // runs.
            this.dButtonCheck.Click += new System.EventHandler(this.DButtonCheck_Click);
            // 
            // dListBoxCounter
            // 
            this.dListBoxCounter.Location = new System.Drawing.Point(3, 253);
            this.dListBoxCounter.Name = "dListBoxCounter";
            this.dListBoxCounter.Size = new System.Drawing.Size(395, 220);
            this.dListBoxCounter.TabIndex = 1;
            // 
            // dLabelLogData
            // 
            this.dLabelLogData.Location = new System.Drawing.Point(3, 478);
            this.dLabelLogData.Name = "dLabelLogData";
            this.dLabelLogData.Size = new System.Drawing.Size(120, 24);
            this.dLabelLogData.TabIndex = 2;
            // Caption 日志信息 (log information) for dListBoxLogs; 478 + 24 = 502 leaves 3 px above
            // the list.
            this.dLabelLogData.Text = "日志信息";
            // 
            // dListBoxLogs
            // 
            this.dListBoxLogs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            // The anchor set just above ties the top, bottom and left edges, so the list grows
            // taller with the panel but keeps its 395 px width; 505 + 228 = 733 leaves 3 px at the
            // bottom of the 736 px panel.
            this.dListBoxLogs.Location = new System.Drawing.Point(3, 505);
            this.dListBoxLogs.Name = "dListBoxLogs";
            this.dListBoxLogs.Size = new System.Drawing.Size(395, 228);
            this.dListBoxLogs.TabIndex = 3;
            // 
            // dTabControlCameraData
            // 
            this.dTabControlCameraData.Controls.Add(this.dTabPageCodeData);
            // dTabPageLv2Data and dTabPageUpload are added as pages but get no layout in this
            // method.
            this.dTabControlCameraData.Controls.Add(this.dTabPageLv1Data);
            this.dTabControlCameraData.Controls.Add(this.dTabPageLv2Data);
            this.dTabControlCameraData.Controls.Add(this.dTabPageUpload);
            // Docked Right at 541 px, so its left edge is 942 - 541 = 401, matching the Location
            // given; the left column of controls ends at 3 + 395 = 398.
            this.dTabControlCameraData.Dock = System.Windows.Forms.DockStyle.Right;
            this.dTabControlCameraData.Location = new System.Drawing.Point(401, 0);
            this.dTabControlCameraData.Name = "dTabControlCameraData";
            this.dTabControlCameraData.SelectedIndex = 0;
            this.dTabControlCameraData.Size = new System.Drawing.Size(541, 736);
            this.dTabControlCameraData.TabIndex = 4;
            // DTabControlCameraData_SelectedIndexChanged runs each time another of the four data
            // pages is selected.
            this.dTabControlCameraData.SelectedIndexChanged += new System.EventHandler(this.DTabControlCameraData_SelectedIndexChanged);
            // 
            // dTabPageCodeData
            // 
            this.dTabPageCodeData.Controls.Add(this.dGridListDisplay);
            this.dTabPageCodeData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dTabPageCodeData.Location = new System.Drawing.Point(0, 0);
            this.dTabPageCodeData.Name = "dTabPageCodeData";
            // Pages here are 691 px tall, 45 px less than the 736 px control, which is the room
            // left for this control's page headers.
            this.dTabPageCodeData.Size = new System.Drawing.Size(541, 691);
            this.dTabPageCodeData.TabIndex = 0;
            this.dTabPageCodeData.Text = "关联数据";
            // 
            // dGridListDisplay
            // 
            this.dGridListDisplay.ColumnHeight = 30;
            // Column Name holds the header caption: sequence number, box code and capture time;
            // the widths total 100 + 250 + 250 = 600 px against a 541 px grid.
            dSkinGridListColumn5.Name = "序号";
            dSkinGridListColumn5.Visble = true;
            dSkinGridListColumn5.Width = 100;
            dSkinGridListColumn6.Name = "盒码";
            dSkinGridListColumn6.Visble = true;
            dSkinGridListColumn6.Width = 250;
            dSkinGridListColumn7.Name = "采集时间";
            dSkinGridListColumn7.Visble = true;
            dSkinGridListColumn7.Width = 250;
            this.dGridListDisplay.Columns.AddRange(new DSkin.Controls.DSkinGridListColumn[] {
            dSkinGridListColumn5,
            dSkinGridListColumn6,
            dSkinGridListColumn7});
            // Dock Fill makes the grid take its page's 541 x 691, the same values as the Size
            // given below.
            this.dGridListDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            // Both switches are off on every grid this method sets up.
            this.dGridListDisplay.EnabledOrder = false;
            this.dGridListDisplay.EnablePage = false;
            this.dGridListDisplay.Location = new System.Drawing.Point(0, 0);
            this.dGridListDisplay.Name = "dGridListDisplay";
            this.dGridListDisplay.Size = new System.Drawing.Size(541, 691);
            this.dGridListDisplay.TabIndex = 8;
            // 
            // dTabPageLv1Data
            // 
            this.dTabPageLv1Data.Controls.Add(this.dGridListLv1Data);
            this.dTabPageLv1Data.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dTabPageLv1Data.Location = new System.Drawing.Point(0, 0);
            this.dTabPageLv1Data.Name = "dTabPageLv1Data";
            this.dTabPageLv1Data.Size = new System.Drawing.Size(541, 691);
            this.dTabPageLv1Data.TabIndex = 1;
            // Second page of the camera-data tabs, captioned 盒码数据 (box-code data).
            this.dTabPageLv1Data.Text = "盒码数据";
            // 
            // dGridListLv1Data
            // 
            this.dGridListLv1Data.ColumnHeight = 30;
            dSkinGridListColumn8.Name = "序号";
            dSkinGridListColumn8.Visble = true;
            dSkinGridListColumn8.Width = 100;
            dSkinGridListColumn9.Name = "盒码";
            dSkinGridListColumn9.Visble = true;
            dSkinGridListColumn9.Width = 250;
            // The Lv1 grid adds a description column between box code and time, giving four
            // columns that total 850 px.
            dSkinGridListColumn10.Name = "描述";
            dSkinGridListColumn10.Visble = true;
            dSkinGridListColumn10.Width = 250;
            dSkinGridListColumn11.Name = "采集时间";
            dSkinGridListColumn11.Visble = true;
            dSkinGridListColumn11.Width = 250;
            this.dGridListLv1Data.Columns.AddRange(new DSkin.Controls.DSkinGridListColumn[] {
            dSkinGridListColumn8,
            dSkinGridListColumn9,
            dSkinGridListColumn10,
            dSkinGridListColumn11});
            // Dock Fill sizes this grid to its 541 x 691 page.
            this.dGridListLv1Data.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGridListLv1Data.EnabledOrder = false;
            this.dGridListLv1Data.EnablePage = false;
            // 
            // dPanelSetting
            // 
            this.dPanelSetting.Controls.Add(this.dButtonSetting);
            this.dPanelSetting.Controls.Add(this.dButtonCamera);
            this.dPanelSetting.Controls.Add(this.dButtonInterface);
            this.dPanelSetting.Controls.Add(this.dButtonUserMeter);
            this.dPanelSetting.Controls.Add(this.dButtonProductMeter);
            this.dPanelSetting.Controls.Add(this.dButtonTeamMeter);
            this.dPanelSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dPanelSetting.Location = new System.Drawing.Point(0, 0);
            this.dPanelSetting.Name = "dPanelSetting";
            this.dPanelSetting.Size = new System.Drawing.Size(942, 736);
            this.dPanelSetting.TabIndex = 0;
            // 
            // dButtonSetting
            // 
            this.dButtonSetting.Location = new System.Drawing.Point(50, 50);
            this.dButtonSetting.Name = "dButtonSetting";
            this.dButtonSetting.Size = new System.Drawing.Size(150, 100);
            this.dButtonSetting.TabIndex = 0;
            this.dButtonSetting.Text = "参数设置";
            // Each of the six buttons has its own Click handler; none of them shares a handler.
            this.dButtonSetting.Click += new System.EventHandler(this.DButtonSetting_Click);
            // 
            // dButtonCamera
            // 
            this.dButtonCamera.Location = new System.Drawing.Point(250, 50);
            this.dButtonCamera.Name = "dButtonCamera";
            this.dButtonCamera.Size = new System.Drawing.Size(150, 100);
            this.dButtonCamera.TabIndex = 1;
            this.dButtonCamera.Text = "相机设置";
            this.dButtonCamera.Click += new System.EventHandler(this.DButtonCamera_Click);
            // 
            // dButtonInterface
            // 
            this.dButtonInterface.Location = new System.Drawing.Point(450, 50);
            this.dButtonInterface.Name = "dButtonInterface";
            this.dButtonInterface.Size = new System.Drawing.Size(150, 100);
            this.dButtonInterface.TabIndex = 2;
            this.dButtonInterface.Text = "接口设置";
            // The third button of the first row ends at x 600, leaving 342 px of the 942 px panel
            // empty on the right.
            this.dButtonInterface.Click += new System.EventHandler(this.DButtonInterface_Click);
            // 
            // dButtonUserMeter
            // 
            this.dButtonUserMeter.Location = new System.Drawing.Point(50, 200);
            this.dButtonUserMeter.Name = "dButtonUserMeter";
            this.dButtonUserMeter.Size = new System.Drawing.Size(150, 100);
            this.dButtonUserMeter.TabIndex = 3;
            this.dButtonUserMeter.Text = "用户管理";
            // The second row repeats the first row's x positions 150 px lower: user, product and
            // team management.
            this.dButtonUserMeter.Click += new System.EventHandler(this.DButtonUserMeter_Click);
            // 
            // dButtonProductMeter
            // 
            this.dButtonProductMeter.Location = new System.Drawing.Point(250, 200);
            this.dButtonProductMeter.Name = "dButtonProductMeter";
            this.dButtonProductMeter.Size = new System.Drawing.Size(150, 100);
            this.dButtonProductMeter.TabIndex = 4;
            this.dButtonProductMeter.Text = "产品管理";
            this.dButtonProductMeter.Click += new System.EventHandler(this.DButtonProductMeter_Click);
            // 
            // dButtonTeamMeter
            // 
            this.dButtonTeamMeter.Location = new System.Drawing.Point(450, 200);
            this.dButtonTeamMeter.Name = "dButtonTeamMeter";
            this.dButtonTeamMeter.Size = new System.Drawing.Size(150, 100);
            this.dButtonTeamMeter.TabIndex = 5;
            this.dButtonTeamMeter.Text = "班组管理";
            // Last button of the grid, at (450, 200), ending at x 600 and y 300.
            this.dButtonTeamMeter.Click += new System.EventHandler(this.DButtonTeamMeter_Click);
            // 
            // dTabPageCensus
            // 
            this.dTabPageCensus.Controls.Add(this.dPanelCensus);
            this.dTabPageCensus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dTabPageCensus.Location = new System.Drawing.Point(0, 1);
            this.dTabPageCensus.Name = "dTabPageCensus";
            this.dTabPageCensus.Size = new System.Drawing.Size(942, 736);
            this.dTabPageCensus.TabIndex = 1;
            // 
            // dPanelCensus
            // 
            this.dPanelCensus.Controls.Add(this.dTabControlCensus);
            // dPanelCensus only wraps dTabControlCensus; both fill the 942 x 736 census page.
            this.dPanelCensus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dPanelCensus.Location = new System.Drawing.Point(0, 0);
            this.dPanelCensus.Name = "dPanelCensus";
            this.dPanelCensus.Size = new System.Drawing.Size(942, 736);
            this.dPanelCensus.TabIndex = 0;
            // 
            // dTabControlCensus
            // 
            this.dTabControlCensus.Controls.Add(this.dTabPageOrderData);
            this.dTabControlCensus.Controls.Add(this.dTabPageLv1Lv2Data);
            this.dTabControlCensus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dTabControlCensus.Location = new System.Drawing.Point(0, 0);
            this.dTabControlCensus.Name = "dTabControlCensus";
            this.dTabControlCensus.SelectedIndex = 0;
            this.dTabControlCensus.Size = new System.Drawing.Size(942, 736);
            this.dTabControlCensus.TabIndex = 0;
            // 
            // dTabPageOrderData
            // 
            this.dTabPageOrderData.Controls.Add(this.dLabelOrderInfo);
            // The five children are stacked top to bottom: caption 3–27, order grid 30–380,
            // buttons 385–455, caption 460–484 and load list 487–697, within the 700 px page.
            this.dTabPageOrderData.Controls.Add(this.dPanelOrder);
            this.dTabPageOrderData.Controls.Add(this.dPanelCensusOptions);
            this.dTabPageOrderData.Controls.Add(this.dLabelCensus);
            this.dTabPageOrderData.Controls.Add(this.dListBoxLoad);
            // A page height of 700 is 36 px less than the 736 px census control, the space left
            // for its sub-tab headers.
            this.dTabPageOrderData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dTabPageOrderData.Location = new System.Drawing.Point(0, 0);
            this.dTabPageOrderData.Name = "dTabPageOrderData";
            this.dTabPageOrderData.Size = new System.Drawing.Size(942, 700);
            this.dTabPageOrderData.TabIndex = 0;
            this.dTabPageOrderData.Text = "工单统计";
            // 
            // dLabelOrderInfo
            // 
            this.dLabelOrderInfo.Location = new System.Drawing.Point(3, 3);
            this.dLabelOrderInfo.Name = "dLabelOrderInfo";
            this.dLabelOrderInfo.Size = new System.Drawing.Size(120, 24);
            this.dLabelOrderInfo.TabIndex = 0;
            this.dLabelOrderInfo.Text = "工单列表";
            // 
            // dPanelOrder
            // 
            this.dPanelOrder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // Anchored top, left and right, so the panel widens with the page but stays 350 px
            // tall, with the grid filling it.
            this.dPanelOrder.Controls.Add(this.dGridListOrder);
            this.dPanelOrder.Location = new System.Drawing.Point(3, 30);
            this.dPanelOrder.Name = "dPanelOrder";
            // 930 = 942 - 3 on the left - 9 on the right, the same width as the options panel and
            // the load list.
            this.dPanelOrder.Size = new System.Drawing.Size(930, 350);
            this.dPanelOrder.TabIndex = 1;
            // 
            // dGridListOrder
            // 
            this.dGridListOrder.ColumnHeight = 30;
            this.dGridListOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGridListOrder.EnabledOrder = false;
            this.dGridListOrder.EnablePage = false;
            this.dGridListOrder.Location = new System.Drawing.Point(0, 0);
            this.dGridListOrder.Name = "dGridListOrder";
            this.dGridListOrder.Size = new System.Drawing.Size(930, 350);
            this.dGridListOrder.TabIndex = 0;
            // 
            // dPanelCensusOptions
            // 
            this.dPanelCensusOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // Four 100 x 50 buttons at x 10, 130, 250 and 370: a 120 px pitch that leaves 20 px
            // gaps.
            this.dPanelCensusOptions.Controls.Add(this.dButtonRefresh);
            this.dPanelCensusOptions.Controls.Add(this.dButtonCensus);
            this.dPanelCensusOptions.Controls.Add(this.dButtonSorting);
            this.dPanelCensusOptions.Controls.Add(this.dButtonUploading);
            this.dPanelCensusOptions.Location = new System.Drawing.Point(3, 385);
            this.dPanelCensusOptions.Name = "dPanelCensusOptions";
            // 70 px tall: 10 px above the 50 px buttons and 10 px below them.
            this.dPanelCensusOptions.Size = new System.Drawing.Size(930, 70);
            this.dPanelCensusOptions.TabIndex = 2;
            // 
            // dButtonRefresh
            // 
            this.dButtonRefresh.Location = new System.Drawing.Point(10, 10);
            this.dButtonRefresh.Name = "dButtonRefresh";
            this.dButtonRefresh.Size = new System.Drawing.Size(100, 50);
            this.dButtonRefresh.TabIndex = 0;
            this.dButtonRefresh.Text = "刷新";
            this.dButtonRefresh.Click += new System.EventHandler(this.DButtonRefresh_Click);
            // 
            // dButtonCensus
            // 
            this.dButtonCensus.Location = new System.Drawing.Point(130, 10);
            this.dButtonCensus.Name = "dButtonCensus";
            this.dButtonCensus.Size = new System.Drawing.Size(100, 50);
            this.dButtonCensus.TabIndex = 1;
            this.dButtonCensus.Text = "统计";
            // Refresh, census, close-order and upload each bind their own handler; the caption 结单
            // sits on the button named dButtonSorting.
            this.dButtonCensus.Click += new System.EventHandler(this.DButtonCensus_Click);
            // 
            // dButtonSorting
            // 
            this.dButtonSorting.Location = new System.Drawing.Point(250, 10);
            this.dButtonSorting.Name = "dButtonSorting";
            this.dButtonSorting.Size = new System.Drawing.Size(100, 50);
            this.dButtonSorting.TabIndex = 2;
            this.dButtonSorting.Text = "结单";
            this.dButtonSorting.Click += new System.EventHandler(this.DButtonSorting_Click);
            // 
            // dButtonUploading
            // 
            this.dButtonUploading.Location = new System.Drawing.Point(370, 10);
            this.dButtonUploading.Name = "dButtonUploading";
            this.dButtonUploading.Size = new System.Drawing.Size(100, 50);
            this.dButtonUploading.TabIndex = 3;
            this.dButtonUploading.Text = "上传";
            this.dButtonUploading.Click += new System.EventHandler(this.DButtonUploading_Click);
            // 
            // dLabelCensus
            // 
            this.dLabelCensus.Location = new System.Drawing.Point(3, 460);
            this.dLabelCensus.Name = "dLabelCensus";
            this.dLabelCensus.Size = new System.Drawing.Size(120, 24);
            this.dLabelCensus.TabIndex = 3;
            this.dLabelCensus.Text = "统计信息";
            // 
            // dListBoxLoad
            // 
            this.dListBoxLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // The only control on this page anchored on all four sides, so it absorbs any growth
            // in both width and height; 487 + 210 = 697 of the 700 px page.
            this.dListBoxLoad.Location = new System.Drawing.Point(3, 487);
            this.dListBoxLoad.Name = "dListBoxLoad";
            this.dListBoxLoad.Size = new System.Drawing.Size(930, 210);
            this.dListBoxLoad.TabIndex = 4;
            // 
            // dTabPageLv1Lv2Data
            // 
            this.dTabPageLv1Lv2Data.Controls.Add(this.dGridListLv1Lv2Data);
            this.dTabPageLv1Lv2Data.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dTabPageLv1Lv2Data.Location = new System.Drawing.Point(0, 0);
            this.dTabPageLv1Lv2Data.Name = "dTabPageLv1Lv2Data";
            this.dTabPageLv1Lv2Data.Size = new System.Drawing.Size(942, 700);
            this.dTabPageLv1Lv2Data.TabIndex = 1;
            // Captioned like the first camera-data page (关联数据), but its grid pairs box codes with
            // case codes.
            this.dTabPageLv1Lv2Data.Text = "关联数据";
            // 
            // dGridListLv1Lv2Data
            // 
            this.dGridListLv1Lv2Data.ColumnHeight = 30;
            // Four captions: sequence number, box code, case code and relation time; the widths
            // total 850 px against a 942 px grid, leaving 92 px free.
            dSkinGridListColumn12.Name = "序号";
            dSkinGridListColumn12.Visble = true;
            dSkinGridListColumn12.Width = 100;
            dSkinGridListColumn13.Name = "盒码";
            dSkinGridListColumn13.Visble = true;
            dSkinGridListColumn13.Width = 250;
            dSkinGridListColumn14.Name = "箱码";
            dSkinGridListColumn14.Visble = true;
            dSkinGridListColumn14.Width = 250;
            dSkinGridListColumn15.Name = "关联时间";
            dSkinGridListColumn15.Visble = true;
            dSkinGridListColumn15.Width = 250;
            this.dGridListLv1Lv2Data.Columns.AddRange(new DSkin.Controls.DSkinGridListColumn[] {
            dSkinGridListColumn12,
            dSkinGridListColumn13,
            dSkinGridListColumn14,
            dSkinGridListColumn15});
            this.dGridListLv1Lv2Data.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGridListLv1Lv2Data.EnabledOrder = false;
            this.dGridListLv1Lv2Data.EnablePage = false;
            this.dGridListLv1Lv2Data.Location = new System.Drawing.Point(0, 0);
            this.dGridListLv1Lv2Data.Name = "dGridListLv1Lv2Data";
            // Fills the whole 942 x 700 page; no panel sits between the page and this grid, unlike
            // dGridListOrder.
            this.dGridListLv1Lv2Data.Size = new System.Drawing.Size(942, 700);
            this.dGridListLv1Lv2Data.TabIndex = 0;
        }

        #endregion
    }
}
