/*
 * Lays out the operation page of MainForm: one full-size container holds two columns of bordered
 * panels, each under its own caption label. The left column stacks a replace panel, a delete panel
 * and a reprint panel. The right column holds a verify/query panel above a panel filled by a
 * result list box. InitializeOperationPage creates no controls. It only sets properties on fields
 * that must already be constructed, parents them and subscribes their event handlers, so those
 * fields must be non-null before it runs, and a second call would subscribe every handler twice.
 * Anchors widen the right column and lengthen the bottom panels when the container resizes, while
 * the left column keeps a fixed width. The method ends by configuring the settings tab page.
 */
namespace MasterRoutine
{
    public partial class MainForm : DSkin.Forms.DSkinForm
    {
        /// <summary>
        /// Configuration runs top-down: the outer container first, then each child panel followed
        /// by the controls inside it. Coordinates given to a child are relative to the panel it is
        /// added to, not to the form. Because every handler subscription in the page happens here
        /// with +=, this method must run exactly once per form instance or each click and mouse
        /// event would be handled more than once.
        /// </summary>
        private void InitializeOperationPage()
        {
            // The resource manager reads from MainForm's own resources. Here it is used only to
            // load the RightBottom images, each looked up under the key "<control
            // name>.RightBottom". Renaming one of these panels therefore also requires renaming
            // its resource key, or the lookup no longer finds the image.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            // A transparent background lets the skinned form background show through the whole
            // page instead of a solid panel color.
            this.dPanelOperation.BackColor = System.Drawing.Color.Transparent;
            // AllColor is assigned before the four per-side colors. Any side assigned afterwards
            // takes that later value, so changing the outline colour means editing the side lines
            // as well, not just this one.
            this.dPanelOperation.Borders.AllColor = System.Drawing.Color.Black;
            this.dPanelOperation.Borders.BottomColor = System.Drawing.Color.Black;
            this.dPanelOperation.Borders.LeftColor = System.Drawing.Color.Black;
            this.dPanelOperation.Borders.RightColor = System.Drawing.Color.Black;
            this.dPanelOperation.Borders.TopColor = System.Drawing.Color.Black;
            // Every panel and caption label on the page is parented here, so their Locations below
            // are measured inside this container. Add order fixes z-order, with earlier controls
            // in front, which only matters where two children overlap.
            this.dPanelOperation.Controls.Add(this.dPanelCheckList);
            this.dPanelOperation.Controls.Add(this.dPanelCheck);
            this.dPanelOperation.Controls.Add(this.dPanelPrinter);
            this.dPanelOperation.Controls.Add(this.dPanelUpdate);
            this.dPanelOperation.Controls.Add(this.dPanelDelete);
            this.dPanelOperation.Controls.Add(this.dLabelReprint);
            this.dPanelOperation.Controls.Add(this.dLabelCheckList);
            this.dPanelOperation.Controls.Add(this.dLabelCheck);
            this.dPanelOperation.Controls.Add(this.dLabelDelete);
            this.dPanelOperation.Controls.Add(this.dLabelUpdate);
            // With Fill docking the parent's client area replaces the Location and Size given
            // below on layout. The 942x736 size is the design-time extent that every child
            // position on this page is computed against.
            this.dPanelOperation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dPanelOperation.Location = new System.Drawing.Point(0, 0);
            this.dPanelOperation.Name = "dPanelOperation";
            this.dPanelOperation.RightBottom = ((System.Drawing.Image)(resources.GetObject("dPanelOperation.RightBottom")));
            // Within 942x736 the left column runs from x 0 to 505 and the right column from 512 to
            // 939, leaving a 7 px gutter and a 3 px right margin. Both columns end at y 733, which
            // leaves 3 px at the bottom.
            this.dPanelOperation.Size = new System.Drawing.Size(942, 736);
            this.dPanelOperation.TabIndex = 1;
            this.dPanelOperation.Text = "dSkinPanel4";
            // 
            // dPanelCheckList
            // 
            this.dPanelCheckList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // With all four sides anchored, this panel is the only one that grows in both
            // directions when the container resizes. Its right and bottom edges at 939 and 733
            // keep their 3 px margins.
            this.dPanelCheckList.BackColor = System.Drawing.Color.Transparent;
            // The result list box is the panel's only child, so the panel just gives it its
            // position and its stretching behaviour.
            this.dPanelCheckList.Controls.Add(this.dListBoxResult);
            // y 332 is directly below the "验证列表" (check list) caption at y 308, mirroring the
            // delete panel's top edge in the left column.
            this.dPanelCheckList.Location = new System.Drawing.Point(512, 332);
            this.dPanelCheckList.Name = "dPanelCheckList";
            this.dPanelCheckList.RightBottom = ((System.Drawing.Image)(resources.GetObject("dPanelCheckList.RightBottom")));
            this.dPanelCheckList.Size = new System.Drawing.Size(427, 401);
            this.dPanelCheckList.TabIndex = 21;
            this.dPanelCheckList.Text = "dSkinPanel6";
            // 
            // dListBoxResult
            // 
            this.dListBoxResult.BackColor = System.Drawing.Color.Transparent;
            this.dListBoxResult.Borders.AllColor = System.Drawing.Color.Gray;
            this.dListBoxResult.Borders.BottomColor = System.Drawing.Color.Gray;
            this.dListBoxResult.Borders.LeftColor = System.Drawing.Color.Gray;
            this.dListBoxResult.Borders.RightColor = System.Drawing.Color.Gray;
            this.dListBoxResult.Borders.TopColor = System.Drawing.Color.Gray;
            // Fill docking makes the list box track the panel's size. The 427x401 given below
            // equals the panel's design size, so the design view and run-time layout agree.
            this.dListBoxResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dListBoxResult.Location = new System.Drawing.Point(0, 0);
            this.dListBoxResult.Name = "dListBoxResult";
            // A 12 px scroll bar matches the inner list boxes of the three combo boxes on this
            // page.
            this.dListBoxResult.ScrollBarWidth = 12;
            this.dListBoxResult.Size = new System.Drawing.Size(427, 401);
            this.dListBoxResult.TabIndex = 10;
            this.dListBoxResult.Text = "dSkinListBox1";
            this.dListBoxResult.Value = 0D;
            // MouseDown fires on press, before any click completes. This is the only place the
            // handler is attached.
            this.dListBoxResult.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DListBoxResult_MouseDown);
            // 
            // dPanelCheck
            // 
            this.dPanelCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // Anchored top, left and right, the verify panel widens with the container but never
            // grows taller. Its buttons keep default anchors and stay at fixed offsets from its
            // left edge.
            this.dPanelCheck.BackColor = System.Drawing.Color.Transparent;
            // All four borders are grey here, unlike the left-column panels, which colour only
            // three sides.
            this.dPanelCheck.Borders.AllColor = System.Drawing.Color.Gray;
            this.dPanelCheck.Borders.BottomColor = System.Drawing.Color.Gray;
            this.dPanelCheck.Borders.LeftColor = System.Drawing.Color.Gray;
            this.dPanelCheck.Borders.RightColor = System.Drawing.Color.Gray;
            this.dPanelCheck.Borders.TopColor = System.Drawing.Color.Gray;
            // The seven controls of the verify section are parented to this panel, so their
            // coordinates start at the panel's top-left corner (512, 25) in the container.
            this.dPanelCheck.Controls.Add(this.dButtonSelectReprint);
            this.dPanelCheck.Controls.Add(this.dButtonSelectOperation);
            this.dPanelCheck.Controls.Add(this.dButtonCheckOperation);
            this.dPanelCheck.Controls.Add(this.dTextBoxCheckData);
            this.dPanelCheck.Controls.Add(this.dLabelCheckData);
            this.dPanelCheck.Controls.Add(this.dComboBoxCheckType);
            this.dPanelCheck.Controls.Add(this.dLabelCheckType);
            this.dPanelCheck.Location = new System.Drawing.Point(512, 25);
            this.dPanelCheck.Name = "dPanelCheck";
            this.dPanelCheck.RightBottom = ((System.Drawing.Image)(resources.GetObject("dPanelCheck.RightBottom")));
            // Height 278 matches the replace panel beside it, so both top panels end at y 303 and
            // the two captions below line up at y 308.
            this.dPanelCheck.Size = new System.Drawing.Size(427, 278);
            this.dPanelCheck.TabIndex = 19;
            this.dPanelCheck.Text = "dSkinPanel5";
            // 
            // dButtonSelectReprint
            // 
            this.dButtonSelectReprint.AdaptImage = true;
            // Base and border colour are the same orange, so the border blends into the fill.
            // dButtonReprintExecute uses the same colour, which ties the two reprint buttons
            // together visually.
            this.dButtonSelectReprint.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(156)))), ((int)(((byte)(35)))));
            this.dButtonSelectReprint.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(156)))), ((int)(((byte)(35)))));
            this.dButtonSelectReprint.ButtonBorderWidth = 1;
            this.dButtonSelectReprint.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dButtonSelectReprint.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dButtonSelectReprint.ForeColor = System.Drawing.Color.White;
            this.dButtonSelectReprint.HoverColor = System.Drawing.Color.Empty;
            this.dButtonSelectReprint.HoverImage = null;
            // The three buttons share row y 166 at x 50, 176 and 300. Each is 100 wide, leaving
            // gaps of 26 and 24 px, and the last ends at 400, aligned with the right edge of the
            // 350-wide text box.
            this.dButtonSelectReprint.Location = new System.Drawing.Point(300, 166);
            this.dButtonSelectReprint.Name = "dButtonSelectReprint";
            this.dButtonSelectReprint.NormalImage = null;
            this.dButtonSelectReprint.PressColor = System.Drawing.Color.Empty;
            this.dButtonSelectReprint.PressedImage = null;
            this.dButtonSelectReprint.Radius = 5;
            this.dButtonSelectReprint.ShowButtonBorder = true;
            this.dButtonSelectReprint.Size = new System.Drawing.Size(100, 50);
            // Tab order here is 19 for the hidden verify button, then 20 for query and 24 for
            // reprint. A hidden control takes no focus, so keyboard users reach query and then
            // reprint.
            this.dButtonSelectReprint.TabIndex = 24;
            // The caption is "补印" (reprint), the same text as the execute button in the reprint
            // panel.
            this.dButtonSelectReprint.Text = "补印";
            this.dButtonSelectReprint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dButtonSelectReprint.TextPadding = 0;
            // Click is wired here only; the handler lives with MainForm's other code.
            this.dButtonSelectReprint.Click += new System.EventHandler(this.DButtonSelectReprint_Click);
            // 
            // dButtonSelectOperation
            // 
            this.dButtonSelectOperation.AdaptImage = true;
            // This green is used by no other button on the page, which marks query as the one
            // action unlike verify, execute or reprint.
            this.dButtonSelectOperation.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(185)))), ((int)(((byte)(80)))));
            this.dButtonSelectOperation.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(185)))), ((int)(((byte)(80)))));
            this.dButtonSelectOperation.ButtonBorderWidth = 1;
            this.dButtonSelectOperation.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dButtonSelectOperation.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dButtonSelectOperation.ForeColor = System.Drawing.Color.White;
            this.dButtonSelectOperation.HoverColor = System.Drawing.Color.Empty;
            this.dButtonSelectOperation.HoverImage = null;
            // Query takes the leftmost slot of the row, starting at the same x 50 as the text box
            // and combo box above it.
            this.dButtonSelectOperation.Location = new System.Drawing.Point(50, 166);
            this.dButtonSelectOperation.Name = "dButtonSelectOperation";
            this.dButtonSelectOperation.NormalImage = null;
            this.dButtonSelectOperation.PressColor = System.Drawing.Color.Empty;
            this.dButtonSelectOperation.PressedImage = null;
            this.dButtonSelectOperation.Radius = 5;
            this.dButtonSelectOperation.ShowButtonBorder = true;
            this.dButtonSelectOperation.Size = new System.Drawing.Size(100, 50);
            this.dButtonSelectOperation.TabIndex = 20;
            // The caption is "查询" (query).
            this.dButtonSelectOperation.Text = "查询";
            this.dButtonSelectOperation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dButtonSelectOperation.TextPadding = 0;
            this.dButtonSelectOperation.Click += new System.EventHandler(this.DButtonSelectOperation_Click);
            // 
            // dButtonCheckOperation
            // 
            this.dButtonCheckOperation.AdaptImage = true;
            // All four "验证" (verify) buttons on the page share this blue for both fill and border.
            this.dButtonCheckOperation.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(159)))), ((int)(((byte)(253)))));
            this.dButtonCheckOperation.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(159)))), ((int)(((byte)(253)))));
            this.dButtonCheckOperation.ButtonBorderWidth = 1;
            this.dButtonCheckOperation.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dButtonCheckOperation.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dButtonCheckOperation.ForeColor = System.Drawing.Color.White;
            this.dButtonCheckOperation.HoverColor = System.Drawing.Color.Empty;
            this.dButtonCheckOperation.HoverImage = null;
            // The verify button fills the middle slot of the button row even while hidden, so the
            // row keeps its spacing when it is shown.
            this.dButtonCheckOperation.Location = new System.Drawing.Point(176, 166);
            this.dButtonCheckOperation.Name = "dButtonCheckOperation";
            this.dButtonCheckOperation.NormalImage = null;
            this.dButtonCheckOperation.PressColor = System.Drawing.Color.Empty;
            this.dButtonCheckOperation.PressedImage = null;
            this.dButtonCheckOperation.Radius = 5;
            this.dButtonCheckOperation.ShowButtonBorder = true;
            this.dButtonCheckOperation.Size = new System.Drawing.Size(100, 50);
            this.dButtonCheckOperation.TabIndex = 19;
            this.dButtonCheckOperation.Text = "验证";
            this.dButtonCheckOperation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dButtonCheckOperation.TextPadding = 0;
            // While hidden the button can be neither clicked nor reached with Tab. Its Click
            // subscription below is still made, so making it visible at run time enables it with
            // no further wiring.
            this.dButtonCheckOperation.Visible = false;
            this.dButtonCheckOperation.Click += new System.EventHandler(this.DButtonCheckOperation_Click);
            // 
            // dTextBoxCheckData
            // 
            this.dTextBoxCheckData.BitmapCache = false;
            this.dTextBoxCheckData.Font = new System.Drawing.Font("微软雅黑", 14.25F);
            // The text box sits at y 100, under its caption at y 75, and is 33 px tall, so it ends
            // at 133, well above the button row at 166.
            this.dTextBoxCheckData.Location = new System.Drawing.Point(50, 100);
            this.dTextBoxCheckData.Name = "dTextBoxCheckData";
            // A width of 350 leaves 27 px before the 427-wide panel's right edge. The left-column
            // text boxes use 400 instead.
            this.dTextBoxCheckData.Size = new System.Drawing.Size(350, 33);
            this.dTextBoxCheckData.TabIndex = 7;
            this.dTextBoxCheckData.TransparencyKey = System.Drawing.Color.Empty;
            // A watermark font is set but WaterText is empty, so no hint text is drawn unless code
            // assigns WaterText later.
            this.dTextBoxCheckData.WaterFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dTextBoxCheckData.WaterText = "";
            this.dTextBoxCheckData.WaterTextOffset = new System.Drawing.Point(0, 0);
            // MouseClick is raised only by the mouse, so entering the box with Tab does not reach
            // this handler.
            this.dTextBoxCheckData.MouseClick += new System.Windows.Forms.MouseEventHandler(this.DTextBoxCheckData_MouseClick);
            // 
            // dLabelCheckData
            // 
            this.dLabelCheckData.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dLabelCheckData.Location = new System.Drawing.Point(50, 75);
            this.dLabelCheckData.Name = "dLabelCheckData";
            this.dLabelCheckData.Size = new System.Drawing.Size(72, 24);
            this.dLabelCheckData.TabIndex = 6;
            // The caption is "验证内容" (verify content), labelling the text box below it.
            this.dLabelCheckData.Text = "验证内容";
            // 
            // dComboBoxCheckType
            // 
            this.dComboBoxCheckType.AutoDrawSelecedItem = true;
            this.dComboBoxCheckType.ButtonBorderWidth = 1;
            this.dComboBoxCheckType.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dComboBoxCheckType.DisplayMember = null;
            this.dComboBoxCheckType.Font = new System.Drawing.Font("微软雅黑", 14.25F);
            this.dComboBoxCheckType.HoverColor = System.Drawing.Color.Empty;
            this.dComboBoxCheckType.HoverImage = null;
            // The drop-down list gets a transparent background and silver borders. Its sides are
            // set after AllColor, so they hold the final value.
            this.dComboBoxCheckType.InnerListBox.BackColor = System.Drawing.Color.Transparent;
            this.dComboBoxCheckType.InnerListBox.Borders.AllColor = System.Drawing.Color.Silver;
            this.dComboBoxCheckType.InnerListBox.Borders.BottomColor = System.Drawing.Color.Silver;
            this.dComboBoxCheckType.InnerListBox.Borders.LeftColor = System.Drawing.Color.Silver;
            this.dComboBoxCheckType.InnerListBox.Borders.RightColor = System.Drawing.Color.Silver;
            this.dComboBoxCheckType.InnerListBox.Borders.TopColor = System.Drawing.Color.Silver;
            this.dComboBoxCheckType.InnerListBox.Location = new System.Drawing.Point(0, 0);
            this.dComboBoxCheckType.InnerListBox.Name = "";
            this.dComboBoxCheckType.InnerListBox.ScrollBarWidth = 12;
            this.dComboBoxCheckType.InnerListBox.TabIndex = 0;
            this.dComboBoxCheckType.InnerListBox.Value = 0D;
            this.dComboBoxCheckType.IsDrawText = false;
            // Hovered items in the drop-down are highlighted in this blue. The update and delete
            // combo boxes use the same value.
            this.dComboBoxCheckType.ItemHoverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.dComboBoxCheckType.Location = new System.Drawing.Point(50, 35);
            this.dComboBoxCheckType.Name = "dComboBoxCheckType";
            this.dComboBoxCheckType.NormalImage = null;
            this.dComboBoxCheckType.PaddingLeft = 2;
            this.dComboBoxCheckType.PressColor = System.Drawing.Color.Empty;
            this.dComboBoxCheckType.PressedImage = null;
            this.dComboBoxCheckType.Radius = 0;
            // No entry is selected at start-up, and this method adds no items. Code reading this
            // combo must treat -1 as "no type chosen" until items are loaded and one is picked.
            this.dComboBoxCheckType.SelectedIndex = -1;
            this.dComboBoxCheckType.ShowArrow = true;
            this.dComboBoxCheckType.ShowButtonBorder = true;
            this.dComboBoxCheckType.Size = new System.Drawing.Size(350, 30);
            this.dComboBoxCheckType.TabIndex = 5;
            this.dComboBoxCheckType.Text = "dSkinComboBox1";
            this.dComboBoxCheckType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dComboBoxCheckType.TextPadding = 3;
            this.dComboBoxCheckType.ToolStripDropDown.BorderColor = System.Drawing.Color.DarkGray;
            // The drop-down host starts at 18x18, equal to its minimum size, and cannot be resized
            // by the user because Resizable is false.
            this.dComboBoxCheckType.ToolStripDropDown.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.dComboBoxCheckType.ToolStripDropDown.MinimumSize = new System.Drawing.Size(18, 18);
            this.dComboBoxCheckType.ToolStripDropDown.Name = "";
            this.dComboBoxCheckType.ToolStripDropDown.Padding = new System.Windows.Forms.Padding(0);
            this.dComboBoxCheckType.ToolStripDropDown.Resizable = false;
            this.dComboBoxCheckType.ToolStripDropDown.ResizeGridColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(125)))), ((int)(((byte)(125)))));
            this.dComboBoxCheckType.ToolStripDropDown.ResizeGridSize = new System.Drawing.Size(16, 16);
            this.dComboBoxCheckType.ToolStripDropDown.Size = new System.Drawing.Size(18, 18);
            this.dComboBoxCheckType.ToolStripDropDown.WhereIsResizeGrid = DSkin.ResizeGridLocation.BottomRight;
            this.dComboBoxCheckType.ValueMember = null;
            // 
            // dLabelCheckType
            // 
            this.dLabelCheckType.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dLabelCheckType.Location = new System.Drawing.Point(50, 10);
            this.dLabelCheckType.Name = "dLabelCheckType";
            this.dLabelCheckType.Size = new System.Drawing.Size(72, 24);
            this.dLabelCheckType.TabIndex = 4;
            // The caption is "验证类型" (verify type), labelling the combo box below.
            this.dLabelCheckType.Text = "验证类型";
            // 
            // dPanelPrinter
            // 
            this.dPanelPrinter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            // Anchored top, bottom and left, the reprint panel grows taller with the container but
            // keeps its 505 width. Its bottom edge stays level with the result list panel in the
            // right column.
            this.dPanelPrinter.BackColor = System.Drawing.Color.Transparent;
            // Only the bottom, right and top edges are coloured grey. The left edge, at the
            // container's own left edge, is not assigned here.
            this.dPanelPrinter.Borders.BottomColor = System.Drawing.Color.Gray;
            this.dPanelPrinter.Borders.RightColor = System.Drawing.Color.Gray;
            this.dPanelPrinter.Borders.TopColor = System.Drawing.Color.Gray;
            // The reprint panel holds a query checkbox, two buttons, one text box and a caption,
            // with no type selector, unlike the replace and delete panels.
            this.dPanelPrinter.Controls.Add(this.dCheckBoxOnline);
            this.dPanelPrinter.Controls.Add(this.dButtonReprintExecute);
            this.dPanelPrinter.Controls.Add(this.dButtonReprintCheck);
            this.dPanelPrinter.Controls.Add(this.dTextBoxReprint);
            this.dPanelPrinter.Controls.Add(this.dLabelReprintTitle);
            // y 574 is just below the "补印操作" (reprint) caption, which spans 549 to 573.
            this.dPanelPrinter.Location = new System.Drawing.Point(0, 574);
            this.dPanelPrinter.Name = "dPanelPrinter";
            this.dPanelPrinter.RightBottom = ((System.Drawing.Image)(resources.GetObject("dPanelPrinter.RightBottom")));
            // A height of 159 makes the panel end at 733, the same bottom edge as the result list
            // panel at the right.
            this.dPanelPrinter.Size = new System.Drawing.Size(505, 159);
            this.dPanelPrinter.TabIndex = 18;
            this.dPanelPrinter.Text = "dSkinPanel3";
            // 
            // dCheckBoxOnline
            // 
            this.dCheckBoxOnline.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // Checked is assigned before CheckState. If the two ever disagreed, the later
            // CheckState assignment would decide. Both say unchecked, so the box starts cleared.
            this.dCheckBoxOnline.Checked = false;
            this.dCheckBoxOnline.CheckFlagColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(151)))), ((int)(((byte)(2)))));
            this.dCheckBoxOnline.CheckFlagColorDisabled = System.Drawing.Color.Gray;
            this.dCheckBoxOnline.CheckRectBackColorDisabled = System.Drawing.Color.Silver;
            this.dCheckBoxOnline.CheckRectBackColorHighLight = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(239)))), ((int)(((byte)(219)))));
            this.dCheckBoxOnline.CheckRectBackColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(239)))), ((int)(((byte)(219)))));
            this.dCheckBoxOnline.CheckRectBackColorPressed = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(226)))), ((int)(((byte)(188)))));
            this.dCheckBoxOnline.CheckRectColor = System.Drawing.Color.DodgerBlue;
            this.dCheckBoxOnline.CheckRectColorDisabled = System.Drawing.Color.Gray;
            this.dCheckBoxOnline.CheckRectWidth = 14;
            this.dCheckBoxOnline.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.dCheckBoxOnline.InnerPaddingWidth = 2;
            this.dCheckBoxOnline.InnerRectInflate = 3;
            // At (252, 16) the checkbox shares the top row with the 72-wide caption at x 50, which
            // ends at 122, so the two do not overlap.
            this.dCheckBoxOnline.Location = new System.Drawing.Point(252, 16);
            this.dCheckBoxOnline.Name = "dCheckBoxOnline";
            this.dCheckBoxOnline.Size = new System.Drawing.Size(100, 19);
            this.dCheckBoxOnline.SpaceBetweenCheckMarkAndText = 3;
            this.dCheckBoxOnline.TabIndex = 24;
            // The caption is "查询平台数据" (query platform data). It starts unchecked, so this option
            // is off until the user ticks it.
            this.dCheckBoxOnline.Text = "查询平台数据";
            this.dCheckBoxOnline.TextColorDisabled = System.Drawing.Color.Gray;
            this.dCheckBoxOnline.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // dButtonReprintExecute
            // 
            this.dButtonReprintExecute.AdaptImage = true;
            // Same orange as the reprint button in the verify panel.
            this.dButtonReprintExecute.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(156)))), ((int)(((byte)(35)))));
            this.dButtonReprintExecute.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(156)))), ((int)(((byte)(35)))));
            this.dButtonReprintExecute.ButtonBorderWidth = 1;
            this.dButtonReprintExecute.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dButtonReprintExecute.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dButtonReprintExecute.ForeColor = System.Drawing.Color.White;
            this.dButtonReprintExecute.HoverColor = System.Drawing.Color.Empty;
            this.dButtonReprintExecute.HoverImage = null;
            // The reprint, replace and delete panels all place verify at x 80 and the execute
            // action at x 280. With 100-wide buttons that leaves a 100 px gap and a right edge at
            // 380.
            this.dButtonReprintExecute.Location = new System.Drawing.Point(280, 86);
            this.dButtonReprintExecute.Name = "dButtonReprintExecute";
            this.dButtonReprintExecute.NormalImage = null;
            this.dButtonReprintExecute.PressColor = System.Drawing.Color.Empty;
            this.dButtonReprintExecute.PressedImage = null;
            this.dButtonReprintExecute.Radius = 5;
            this.dButtonReprintExecute.ShowButtonBorder = true;
            this.dButtonReprintExecute.Size = new System.Drawing.Size(100, 50);
            this.dButtonReprintExecute.TabIndex = 23;
            // The caption is "补印" (reprint).
            this.dButtonReprintExecute.Text = "补印";
            this.dButtonReprintExecute.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dButtonReprintExecute.TextPadding = 0;
            this.dButtonReprintExecute.Click += new System.EventHandler(this.DButtonReprintExecute_Click);
            // 
            // dButtonReprintCheck
            // 
            this.dButtonReprintCheck.AdaptImage = true;
            this.dButtonReprintCheck.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(159)))), ((int)(((byte)(253)))));
            this.dButtonReprintCheck.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(159)))), ((int)(((byte)(253)))));
            this.dButtonReprintCheck.ButtonBorderWidth = 1;
            this.dButtonReprintCheck.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dButtonReprintCheck.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dButtonReprintCheck.ForeColor = System.Drawing.Color.White;
            this.dButtonReprintCheck.HoverColor = System.Drawing.Color.Empty;
            this.dButtonReprintCheck.HoverImage = null;
            // Verify sits to the left of execute in every left-column panel, with the lower
            // TabIndex, so keyboard focus reaches verify first.
            this.dButtonReprintCheck.Location = new System.Drawing.Point(80, 86);
            this.dButtonReprintCheck.Name = "dButtonReprintCheck";
            this.dButtonReprintCheck.NormalImage = null;
            this.dButtonReprintCheck.PressColor = System.Drawing.Color.Empty;
            this.dButtonReprintCheck.PressedImage = null;
            this.dButtonReprintCheck.Radius = 5;
            this.dButtonReprintCheck.ShowButtonBorder = true;
            this.dButtonReprintCheck.Size = new System.Drawing.Size(100, 50);
            this.dButtonReprintCheck.TabIndex = 22;
            // The caption is "验证" (verify), the same text as the verify buttons in the other
            // panels.
            this.dButtonReprintCheck.Text = "验证";
            this.dButtonReprintCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dButtonReprintCheck.TextPadding = 0;
            this.dButtonReprintCheck.Click += new System.EventHandler(this.DButtonReprintCheck_Click);
            // 
            // dTextBoxReprint
            // 
            this.dTextBoxReprint.BitmapCache = false;
            this.dTextBoxReprint.Font = new System.Drawing.Font("微软雅黑", 14.25F);
            // The text box spans x 50 to 450 inside the 505-wide panel. It starts at y 35, ends at
            // 68, and leaves room for the buttons at y 86.
            this.dTextBoxReprint.Location = new System.Drawing.Point(50, 35);
            this.dTextBoxReprint.Name = "dTextBoxReprint";
            this.dTextBoxReprint.Size = new System.Drawing.Size(400, 33);
            this.dTextBoxReprint.TabIndex = 5;
            this.dTextBoxReprint.TransparencyKey = System.Drawing.Color.Empty;
            this.dTextBoxReprint.WaterFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dTextBoxReprint.WaterText = "";
            this.dTextBoxReprint.WaterTextOffset = new System.Drawing.Point(0, 0);
            // As with the other text boxes, only mouse clicks reach this handler; Tab focus does
            // not.
            this.dTextBoxReprint.MouseClick += new System.Windows.Forms.MouseEventHandler(this.DTextBoxReprint_MouseClick);
            // 
            // dLabelReprintTitle
            // 
            this.dLabelReprintTitle.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dLabelReprintTitle.Location = new System.Drawing.Point(50, 10);
            this.dLabelReprintTitle.Name = "dLabelReprintTitle";
            this.dLabelReprintTitle.Size = new System.Drawing.Size(72, 24);
            this.dLabelReprintTitle.TabIndex = 4;
            // The caption is "补印内容" (reprint content), labelling the text box below.
            this.dLabelReprintTitle.Text = "补印内容";
            // 
            // dPanelUpdate
            // 
            this.dPanelUpdate.BackColor = System.Drawing.Color.Transparent;
            // As in the reprint panel, only the bottom, right and top borders are coloured.
            this.dPanelUpdate.Borders.BottomColor = System.Drawing.Color.Gray;
            this.dPanelUpdate.Borders.RightColor = System.Drawing.Color.Gray;
            this.dPanelUpdate.Borders.TopColor = System.Drawing.Color.Gray;
            // Eight controls make up the replace section: type combo, old-code and new-code text
            // boxes with their captions, and the verify and execute buttons.
            this.dPanelUpdate.Controls.Add(this.dButtonUpdateExecute);
            this.dPanelUpdate.Controls.Add(this.dButtonUpdateCheck);
            this.dPanelUpdate.Controls.Add(this.dTextBoxUpdateNewCode);
            this.dPanelUpdate.Controls.Add(this.dLabelUpdateNewCode);
            this.dPanelUpdate.Controls.Add(this.dTextBoxUpdateOldCode);
            this.dPanelUpdate.Controls.Add(this.dLabelUpdateOldCode);
            this.dPanelUpdate.Controls.Add(this.dComboBoxUpdateType);
            this.dPanelUpdate.Controls.Add(this.dLabelUpdateType);
            // y 25 is just below the "替换操作" (replace) caption at y 3. With height 278 the panel
            // ends at 303, level with the verify panel opposite.
            this.dPanelUpdate.Location = new System.Drawing.Point(0, 25);
            this.dPanelUpdate.Name = "dPanelUpdate";
            this.dPanelUpdate.RightBottom = ((System.Drawing.Image)(resources.GetObject("dPanelUpdate.RightBottom")));
            this.dPanelUpdate.Size = new System.Drawing.Size(505, 278);
            this.dPanelUpdate.TabIndex = 17;
            this.dPanelUpdate.Text = "dSkinPanel2";
            // 
            // dButtonUpdateExecute
            // 
            this.dButtonUpdateExecute.AdaptImage = true;
            // This red-orange is shared only by the replace and delete execute buttons, setting
            // them apart from verify (blue) and reprint (orange).
            this.dButtonUpdateExecute.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(86)))), ((int)(((byte)(35)))));
            this.dButtonUpdateExecute.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(86)))), ((int)(((byte)(35)))));
            this.dButtonUpdateExecute.ButtonBorderWidth = 1;
            this.dButtonUpdateExecute.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dButtonUpdateExecute.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dButtonUpdateExecute.ForeColor = System.Drawing.Color.White;
            this.dButtonUpdateExecute.HoverColor = System.Drawing.Color.Empty;
            this.dButtonUpdateExecute.HoverImage = null;
            // Row y 215 clears the new-code text box, which ends at 166 + 33 = 199. The 50-tall
            // buttons end at 265, inside the 278 panel height.
            this.dButtonUpdateExecute.Location = new System.Drawing.Point(280, 215);
            this.dButtonUpdateExecute.Name = "dButtonUpdateExecute";
            this.dButtonUpdateExecute.NormalImage = null;
            this.dButtonUpdateExecute.PressColor = System.Drawing.Color.Empty;
            this.dButtonUpdateExecute.PressedImage = null;
            this.dButtonUpdateExecute.Radius = 5;
            this.dButtonUpdateExecute.ShowButtonBorder = true;
            this.dButtonUpdateExecute.Size = new System.Drawing.Size(100, 50);
            this.dButtonUpdateExecute.TabIndex = 21;
            // The caption is "替换" (replace).
            this.dButtonUpdateExecute.Text = "替换";
            this.dButtonUpdateExecute.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dButtonUpdateExecute.TextPadding = 0;
            this.dButtonUpdateExecute.Click += new System.EventHandler(this.DButtonUpdateExecute_Click);
            // 
            // dButtonUpdateCheck
            // 
            this.dButtonUpdateCheck.AdaptImage = true;
            this.dButtonUpdateCheck.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(159)))), ((int)(((byte)(253)))));
            this.dButtonUpdateCheck.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(159)))), ((int)(((byte)(253)))));
            this.dButtonUpdateCheck.ButtonBorderWidth = 1;
            this.dButtonUpdateCheck.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dButtonUpdateCheck.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dButtonUpdateCheck.ForeColor = System.Drawing.Color.White;
            this.dButtonUpdateCheck.HoverColor = System.Drawing.Color.Empty;
            this.dButtonUpdateCheck.HoverImage = null;
            // Same x 80 verify slot as in the delete and reprint panels.
            this.dButtonUpdateCheck.Location = new System.Drawing.Point(80, 215);
            this.dButtonUpdateCheck.Name = "dButtonUpdateCheck";
            this.dButtonUpdateCheck.NormalImage = null;
            this.dButtonUpdateCheck.PressColor = System.Drawing.Color.Empty;
            this.dButtonUpdateCheck.PressedImage = null;
            this.dButtonUpdateCheck.Radius = 5;
            this.dButtonUpdateCheck.ShowButtonBorder = true;
            this.dButtonUpdateCheck.Size = new System.Drawing.Size(100, 50);
            this.dButtonUpdateCheck.TabIndex = 20;
            // The caption is "验证" (verify).
            this.dButtonUpdateCheck.Text = "验证";
            this.dButtonUpdateCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dButtonUpdateCheck.TextPadding = 0;
            this.dButtonUpdateCheck.Click += new System.EventHandler(this.DButtonUpdateCheck_Click);
            // 
            // dTextBoxUpdateNewCode
            // 
            this.dTextBoxUpdateNewCode.BitmapCache = false;
            this.dTextBoxUpdateNewCode.Font = new System.Drawing.Font("微软雅黑", 14.25F);
            // The new-code box is placed under its caption at y 140, one 66 px step below the
            // old-code box at y 100.
            this.dTextBoxUpdateNewCode.Location = new System.Drawing.Point(50, 166);
            this.dTextBoxUpdateNewCode.Name = "dTextBoxUpdateNewCode";
            this.dTextBoxUpdateNewCode.Size = new System.Drawing.Size(400, 33);
            this.dTextBoxUpdateNewCode.TabIndex = 9;
            this.dTextBoxUpdateNewCode.TransparencyKey = System.Drawing.Color.Empty;
            this.dTextBoxUpdateNewCode.WaterFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dTextBoxUpdateNewCode.WaterText = "";
            this.dTextBoxUpdateNewCode.WaterTextOffset = new System.Drawing.Point(0, 0);
            // Both code boxes use MouseClick handlers of their own, so clicks on the old and new
            // boxes are handled separately.
            this.dTextBoxUpdateNewCode.MouseClick += new System.Windows.Forms.MouseEventHandler(this.DTextBoxUpdateNewCode_MouseClick);
            // 
            // dLabelUpdateNewCode
            // 
            this.dLabelUpdateNewCode.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dLabelUpdateNewCode.Location = new System.Drawing.Point(50, 140);
            this.dLabelUpdateNewCode.Name = "dLabelUpdateNewCode";
            // Two-character captions such as "新码" (new code) get a width of 39, while the
            // four-character captions on this page use 72.
            this.dLabelUpdateNewCode.Size = new System.Drawing.Size(39, 24);
            this.dLabelUpdateNewCode.TabIndex = 8;
            this.dLabelUpdateNewCode.Text = "新码";
            // 
            // dTextBoxUpdateOldCode
            // 
            this.dTextBoxUpdateOldCode.BitmapCache = false;
            this.dTextBoxUpdateOldCode.Font = new System.Drawing.Font("微软雅黑", 14.25F);
            // The old-code box comes first in position and in TabIndex (7 before 9), so keyboard
            // entry goes old code, then new code.
            this.dTextBoxUpdateOldCode.Location = new System.Drawing.Point(50, 100);
            this.dTextBoxUpdateOldCode.Name = "dTextBoxUpdateOldCode";
            this.dTextBoxUpdateOldCode.Size = new System.Drawing.Size(400, 33);
            this.dTextBoxUpdateOldCode.TabIndex = 7;
            this.dTextBoxUpdateOldCode.TransparencyKey = System.Drawing.Color.Empty;
            this.dTextBoxUpdateOldCode.WaterFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dTextBoxUpdateOldCode.WaterText = "";
            this.dTextBoxUpdateOldCode.WaterTextOffset = new System.Drawing.Point(0, 0);
            this.dTextBoxUpdateOldCode.MouseClick += new System.Windows.Forms.MouseEventHandler(this.DTextBoxUpdateOldCode_MouseClick);
            // 
            // dLabelUpdateOldCode
            // 
            this.dLabelUpdateOldCode.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dLabelUpdateOldCode.Location = new System.Drawing.Point(50, 75);
            this.dLabelUpdateOldCode.Name = "dLabelUpdateOldCode";
            this.dLabelUpdateOldCode.Size = new System.Drawing.Size(39, 24);
            this.dLabelUpdateOldCode.TabIndex = 6;
            // The caption is "旧码" (old code).
            this.dLabelUpdateOldCode.Text = "旧码";
            // 
            // dComboBoxUpdateType
            // 
            this.dComboBoxUpdateType.AutoDrawSelecedItem = true;
            this.dComboBoxUpdateType.ButtonBorderWidth = 1;
            this.dComboBoxUpdateType.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dComboBoxUpdateType.DisplayMember = null;
            this.dComboBoxUpdateType.Font = new System.Drawing.Font("微软雅黑", 14.25F);
            this.dComboBoxUpdateType.HoverColor = System.Drawing.Color.Empty;
            this.dComboBoxUpdateType.HoverImage = null;
            this.dComboBoxUpdateType.InnerListBox.BackColor = System.Drawing.Color.Transparent;
            this.dComboBoxUpdateType.InnerListBox.Borders.AllColor = System.Drawing.Color.Silver;
            this.dComboBoxUpdateType.InnerListBox.Borders.BottomColor = System.Drawing.Color.Silver;
            this.dComboBoxUpdateType.InnerListBox.Borders.LeftColor = System.Drawing.Color.Silver;
            this.dComboBoxUpdateType.InnerListBox.Borders.RightColor = System.Drawing.Color.Silver;
            this.dComboBoxUpdateType.InnerListBox.Borders.TopColor = System.Drawing.Color.Silver;
            this.dComboBoxUpdateType.InnerListBox.Location = new System.Drawing.Point(0, 0);
            this.dComboBoxUpdateType.InnerListBox.Name = "";
            this.dComboBoxUpdateType.InnerListBox.ScrollBarWidth = 12;
            this.dComboBoxUpdateType.InnerListBox.TabIndex = 0;
            this.dComboBoxUpdateType.InnerListBox.Value = 0D;
            this.dComboBoxUpdateType.IsDrawText = false;
            this.dComboBoxUpdateType.ItemHoverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.dComboBoxUpdateType.Location = new System.Drawing.Point(50, 35);
            this.dComboBoxUpdateType.Name = "dComboBoxUpdateType";
            this.dComboBoxUpdateType.NormalImage = null;
            this.dComboBoxUpdateType.PaddingLeft = 2;
            this.dComboBoxUpdateType.PressColor = System.Drawing.Color.Empty;
            this.dComboBoxUpdateType.PressedImage = null;
            this.dComboBoxUpdateType.Radius = 0;
            // Starts with nothing selected; any code reading it must allow for -1 until a replace
            // type is chosen.
            this.dComboBoxUpdateType.SelectedIndex = -1;
            this.dComboBoxUpdateType.ShowArrow = true;
            this.dComboBoxUpdateType.ShowButtonBorder = true;
            this.dComboBoxUpdateType.Size = new System.Drawing.Size(400, 30);
            this.dComboBoxUpdateType.TabIndex = 5;
            this.dComboBoxUpdateType.Text = "dSkinComboBox1";
            this.dComboBoxUpdateType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dComboBoxUpdateType.TextPadding = 3;
            this.dComboBoxUpdateType.ToolStripDropDown.BorderColor = System.Drawing.Color.DarkGray;
            this.dComboBoxUpdateType.ToolStripDropDown.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.dComboBoxUpdateType.ToolStripDropDown.MinimumSize = new System.Drawing.Size(18, 18);
            this.dComboBoxUpdateType.ToolStripDropDown.Name = "";
            this.dComboBoxUpdateType.ToolStripDropDown.Padding = new System.Windows.Forms.Padding(0);
            this.dComboBoxUpdateType.ToolStripDropDown.Resizable = false;
            this.dComboBoxUpdateType.ToolStripDropDown.ResizeGridColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(125)))), ((int)(((byte)(125)))));
            this.dComboBoxUpdateType.ToolStripDropDown.ResizeGridSize = new System.Drawing.Size(16, 16);
            this.dComboBoxUpdateType.ToolStripDropDown.Size = new System.Drawing.Size(18, 18);
            this.dComboBoxUpdateType.ToolStripDropDown.WhereIsResizeGrid = DSkin.ResizeGridLocation.BottomRight;
            this.dComboBoxUpdateType.ValueMember = null;
            // 
            // dLabelUpdateType
            // 
            this.dLabelUpdateType.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dLabelUpdateType.Location = new System.Drawing.Point(50, 10);
            this.dLabelUpdateType.Name = "dLabelUpdateType";
            this.dLabelUpdateType.Size = new System.Drawing.Size(72, 24);
            this.dLabelUpdateType.TabIndex = 4;
            // The caption is "替换类型" (replace type).
            this.dLabelUpdateType.Text = "替换类型";
            // 
            // dPanelDelete
            // 
            this.dPanelDelete.BackColor = System.Drawing.Color.Transparent;
            this.dPanelDelete.Borders.BottomColor = System.Drawing.Color.Gray;
            this.dPanelDelete.Borders.RightColor = System.Drawing.Color.Gray;
            this.dPanelDelete.Borders.TopColor = System.Drawing.Color.Gray;
            // The seven controls of the delete section are parented here; their coordinates are
            // relative to (0, 332).
            this.dPanelDelete.Controls.Add(this.dCheckBoxOnlineDelete);
            this.dPanelDelete.Controls.Add(this.dButtonDeleteExecute);
            this.dPanelDelete.Controls.Add(this.dButtonDeleteCheck);
            this.dPanelDelete.Controls.Add(this.dTextBoxDeleteCode);
            this.dPanelDelete.Controls.Add(this.dLabelDeleteCode);
            this.dPanelDelete.Controls.Add(this.dComboBoxDeleteType);
            this.dPanelDelete.Controls.Add(this.dLabelDeleteType);
            // y 332 follows the "删除操作" (delete) caption at 308. Height 213 makes the panel end at
            // 545, just above the reprint caption at 549.
            this.dPanelDelete.Location = new System.Drawing.Point(0, 332);
            this.dPanelDelete.Name = "dPanelDelete";
            this.dPanelDelete.RightBottom = ((System.Drawing.Image)(resources.GetObject("dPanelDelete.RightBottom")));
            this.dPanelDelete.Size = new System.Drawing.Size(505, 213);
            this.dPanelDelete.TabIndex = 16;
            this.dPanelDelete.Text = "dSkinPanel2";
            // 
            // dCheckBoxOnlineDelete
            // 
            this.dCheckBoxOnlineDelete.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // Checked and then CheckState, both unchecked, so this checkbox also starts cleared;
            // if they disagreed, the later CheckState assignment would win.
            this.dCheckBoxOnlineDelete.Checked = false;
            this.dCheckBoxOnlineDelete.CheckFlagColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(151)))), ((int)(((byte)(2)))));
            this.dCheckBoxOnlineDelete.CheckFlagColorDisabled = System.Drawing.Color.Gray;
            this.dCheckBoxOnlineDelete.CheckRectBackColorDisabled = System.Drawing.Color.Silver;
            this.dCheckBoxOnlineDelete.CheckRectBackColorHighLight = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(239)))), ((int)(((byte)(219)))));
            this.dCheckBoxOnlineDelete.CheckRectBackColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(239)))), ((int)(((byte)(219)))));
            this.dCheckBoxOnlineDelete.CheckRectBackColorPressed = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(226)))), ((int)(((byte)(188)))));
            this.dCheckBoxOnlineDelete.CheckRectColor = System.Drawing.Color.DodgerBlue;
            this.dCheckBoxOnlineDelete.CheckRectColorDisabled = System.Drawing.Color.Gray;
            this.dCheckBoxOnlineDelete.CheckRectWidth = 14;
            this.dCheckBoxOnlineDelete.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.dCheckBoxOnlineDelete.InnerPaddingWidth = 2;
            this.dCheckBoxOnlineDelete.InnerRectInflate = 3;
            // At y 15 this checkbox sits one pixel higher than the matching checkbox in the
            // reprint panel, which is at y 16.
            this.dCheckBoxOnlineDelete.Location = new System.Drawing.Point(252, 15);
            this.dCheckBoxOnlineDelete.Name = "dCheckBoxOnlineDelete";
            this.dCheckBoxOnlineDelete.Size = new System.Drawing.Size(100, 19);
            this.dCheckBoxOnlineDelete.SpaceBetweenCheckMarkAndText = 3;
            // TabIndex 25 is the highest in the panel, so the checkbox comes last in keyboard
            // order, after the execute button at 23.
            this.dCheckBoxOnlineDelete.TabIndex = 25;
            // The caption is "删除平台数据" (delete platform data). It starts unchecked, so this option
            // is off until the user ticks it.
            this.dCheckBoxOnlineDelete.Text = "删除平台数据";
            this.dCheckBoxOnlineDelete.TextColorDisabled = System.Drawing.Color.Gray;
            this.dCheckBoxOnlineDelete.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // dButtonDeleteExecute
            // 
            this.dButtonDeleteExecute.AdaptImage = true;
            // Same red-orange as the replace execute button.
            this.dButtonDeleteExecute.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(86)))), ((int)(((byte)(35)))));
            this.dButtonDeleteExecute.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(86)))), ((int)(((byte)(35)))));
            this.dButtonDeleteExecute.ButtonBorderWidth = 1;
            this.dButtonDeleteExecute.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dButtonDeleteExecute.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dButtonDeleteExecute.ForeColor = System.Drawing.Color.White;
            this.dButtonDeleteExecute.HoverColor = System.Drawing.Color.Empty;
            this.dButtonDeleteExecute.HoverImage = null;
            // The button row at y 148 clears the text box, which ends at 100 + 33 = 133. The
            // buttons end at 198, inside the 213 panel height.
            this.dButtonDeleteExecute.Location = new System.Drawing.Point(280, 148);
            this.dButtonDeleteExecute.Name = "dButtonDeleteExecute";
            this.dButtonDeleteExecute.NormalImage = null;
            this.dButtonDeleteExecute.PressColor = System.Drawing.Color.Empty;
            this.dButtonDeleteExecute.PressedImage = null;
            this.dButtonDeleteExecute.Radius = 5;
            this.dButtonDeleteExecute.ShowButtonBorder = true;
            this.dButtonDeleteExecute.Size = new System.Drawing.Size(100, 50);
            this.dButtonDeleteExecute.TabIndex = 23;
            // The caption is "删除" (delete).
            this.dButtonDeleteExecute.Text = "删除";
            this.dButtonDeleteExecute.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dButtonDeleteExecute.TextPadding = 0;
            this.dButtonDeleteExecute.Click += new System.EventHandler(this.DButtonDeleteExecute_Click);
            // 
            // dButtonDeleteCheck
            // 
            this.dButtonDeleteCheck.AdaptImage = true;
            this.dButtonDeleteCheck.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(159)))), ((int)(((byte)(253)))));
            this.dButtonDeleteCheck.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(159)))), ((int)(((byte)(253)))));
            this.dButtonDeleteCheck.ButtonBorderWidth = 1;
            this.dButtonDeleteCheck.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dButtonDeleteCheck.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dButtonDeleteCheck.ForeColor = System.Drawing.Color.White;
            this.dButtonDeleteCheck.HoverColor = System.Drawing.Color.Empty;
            this.dButtonDeleteCheck.HoverImage = null;
            this.dButtonDeleteCheck.Location = new System.Drawing.Point(80, 148);
            this.dButtonDeleteCheck.Name = "dButtonDeleteCheck";
            this.dButtonDeleteCheck.NormalImage = null;
            this.dButtonDeleteCheck.PressColor = System.Drawing.Color.Empty;
            this.dButtonDeleteCheck.PressedImage = null;
            this.dButtonDeleteCheck.Radius = 5;
            this.dButtonDeleteCheck.ShowButtonBorder = true;
            this.dButtonDeleteCheck.Size = new System.Drawing.Size(100, 50);
            this.dButtonDeleteCheck.TabIndex = 22;
            // The caption is "验证" (verify).
            this.dButtonDeleteCheck.Text = "验证";
            this.dButtonDeleteCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dButtonDeleteCheck.TextPadding = 0;
            this.dButtonDeleteCheck.Click += new System.EventHandler(this.DButtonDeleteCheck_Click);
            // 
            // dTextBoxDeleteCode
            // 
            this.dTextBoxDeleteCode.BitmapCache = false;
            this.dTextBoxDeleteCode.Font = new System.Drawing.Font("微软雅黑", 14.25F);
            this.dTextBoxDeleteCode.Location = new System.Drawing.Point(50, 100);
            this.dTextBoxDeleteCode.Name = "dTextBoxDeleteCode";
            this.dTextBoxDeleteCode.Size = new System.Drawing.Size(400, 33);
            // Keyboard order in this panel runs type caption 0, combo 1, content caption 2, this
            // box 3, then verify 22, delete 23 and the checkbox 25.
            this.dTextBoxDeleteCode.TabIndex = 3;
            this.dTextBoxDeleteCode.TransparencyKey = System.Drawing.Color.Empty;
            this.dTextBoxDeleteCode.WaterFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dTextBoxDeleteCode.WaterText = "";
            this.dTextBoxDeleteCode.WaterTextOffset = new System.Drawing.Point(0, 0);
            // Only mouse clicks on the delete-content box reach this handler.
            this.dTextBoxDeleteCode.MouseClick += new System.Windows.Forms.MouseEventHandler(this.DTextBoxDeleteCode_MouseClick);
            // 
            // dLabelDeleteCode
            // 
            this.dLabelDeleteCode.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dLabelDeleteCode.Location = new System.Drawing.Point(50, 75);
            this.dLabelDeleteCode.Name = "dLabelDeleteCode";
            this.dLabelDeleteCode.Size = new System.Drawing.Size(72, 24);
            this.dLabelDeleteCode.TabIndex = 2;
            // The caption is "删除内容" (delete content).
            this.dLabelDeleteCode.Text = "删除内容";
            // 
            // dComboBoxDeleteType
            // 
            this.dComboBoxDeleteType.AutoDrawSelecedItem = true;
            this.dComboBoxDeleteType.ButtonBorderWidth = 1;
            this.dComboBoxDeleteType.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dComboBoxDeleteType.DisplayMember = null;
            this.dComboBoxDeleteType.Font = new System.Drawing.Font("微软雅黑", 14.25F);
            this.dComboBoxDeleteType.HoverColor = System.Drawing.Color.Empty;
            this.dComboBoxDeleteType.HoverImage = null;
            this.dComboBoxDeleteType.InnerListBox.BackColor = System.Drawing.Color.Transparent;
            this.dComboBoxDeleteType.InnerListBox.Borders.AllColor = System.Drawing.Color.Silver;
            this.dComboBoxDeleteType.InnerListBox.Borders.BottomColor = System.Drawing.Color.Silver;
            this.dComboBoxDeleteType.InnerListBox.Borders.LeftColor = System.Drawing.Color.Silver;
            this.dComboBoxDeleteType.InnerListBox.Borders.RightColor = System.Drawing.Color.Silver;
            this.dComboBoxDeleteType.InnerListBox.Borders.TopColor = System.Drawing.Color.Silver;
            this.dComboBoxDeleteType.InnerListBox.Location = new System.Drawing.Point(0, 0);
            this.dComboBoxDeleteType.InnerListBox.Name = "";
            this.dComboBoxDeleteType.InnerListBox.ScrollBarWidth = 12;
            this.dComboBoxDeleteType.InnerListBox.TabIndex = 0;
            this.dComboBoxDeleteType.InnerListBox.Value = 0D;
            this.dComboBoxDeleteType.IsDrawText = false;
            this.dComboBoxDeleteType.ItemHoverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.dComboBoxDeleteType.Location = new System.Drawing.Point(50, 35);
            this.dComboBoxDeleteType.Name = "dComboBoxDeleteType";
            this.dComboBoxDeleteType.NormalImage = null;
            this.dComboBoxDeleteType.PaddingLeft = 2;
            this.dComboBoxDeleteType.PressColor = System.Drawing.Color.Empty;
            this.dComboBoxDeleteType.PressedImage = null;
            this.dComboBoxDeleteType.Radius = 0;
            // No delete type is selected at start-up; code reading this combo must handle -1.
            this.dComboBoxDeleteType.SelectedIndex = -1;
            this.dComboBoxDeleteType.ShowArrow = true;
            this.dComboBoxDeleteType.ShowButtonBorder = true;
            this.dComboBoxDeleteType.Size = new System.Drawing.Size(400, 30);
            // TabIndex 1 puts the type combo first among the focusable controls, so keyboard entry
            // starts with choosing a type.
            this.dComboBoxDeleteType.TabIndex = 1;
            this.dComboBoxDeleteType.Text = "dSkinComboBox1";
            this.dComboBoxDeleteType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dComboBoxDeleteType.TextPadding = 3;
            this.dComboBoxDeleteType.ToolStripDropDown.BorderColor = System.Drawing.Color.DarkGray;
            this.dComboBoxDeleteType.ToolStripDropDown.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.dComboBoxDeleteType.ToolStripDropDown.MinimumSize = new System.Drawing.Size(18, 18);
            this.dComboBoxDeleteType.ToolStripDropDown.Name = "";
            this.dComboBoxDeleteType.ToolStripDropDown.Padding = new System.Windows.Forms.Padding(0);
            this.dComboBoxDeleteType.ToolStripDropDown.Resizable = false;
            this.dComboBoxDeleteType.ToolStripDropDown.ResizeGridColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(125)))), ((int)(((byte)(125)))));
            this.dComboBoxDeleteType.ToolStripDropDown.ResizeGridSize = new System.Drawing.Size(16, 16);
            this.dComboBoxDeleteType.ToolStripDropDown.Size = new System.Drawing.Size(18, 18);
            this.dComboBoxDeleteType.ToolStripDropDown.WhereIsResizeGrid = DSkin.ResizeGridLocation.BottomRight;
            this.dComboBoxDeleteType.ValueMember = null;
            // 
            // dLabelDeleteType
            // 
            this.dLabelDeleteType.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dLabelDeleteType.Location = new System.Drawing.Point(50, 10);
            this.dLabelDeleteType.Name = "dLabelDeleteType";
            this.dLabelDeleteType.Size = new System.Drawing.Size(72, 24);
            this.dLabelDeleteType.TabIndex = 0;
            // The caption is "删除类型" (delete type).
            this.dLabelDeleteType.Text = "删除类型";
            // 
            // dLabelReprint
            // 
            this.dLabelReprint.Font = new System.Drawing.Font("微软雅黑", 12F);
            // Each section caption sits at x 3 (or x 512 in the right column), about 24 px above
            // its panel's top edge. Captions are plain children of the container, not of the
            // panels they title.
            this.dLabelReprint.Location = new System.Drawing.Point(3, 549);
            this.dLabelReprint.Name = "dLabelReprint";
            this.dLabelReprint.Size = new System.Drawing.Size(72, 24);
            this.dLabelReprint.TabIndex = 13;
            // The caption is "补印操作" (reprint).
            this.dLabelReprint.Text = "补印操作";
            // 
            // dLabelCheckList
            // 
            this.dLabelCheckList.Font = new System.Drawing.Font("微软雅黑", 12F);
            // Placed at the same y 308 as the delete caption, so the two second-row captions line
            // up across the columns.
            this.dLabelCheckList.Location = new System.Drawing.Point(512, 308);
            this.dLabelCheckList.Name = "dLabelCheckList";
            this.dLabelCheckList.Size = new System.Drawing.Size(72, 24);
            this.dLabelCheckList.TabIndex = 12;
            // The caption is "验证列表" (check list).
            this.dLabelCheckList.Text = "验证列表";
            // 
            // dLabelCheck
            // 
            this.dLabelCheck.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dLabelCheck.Location = new System.Drawing.Point(512, 3);
            this.dLabelCheck.Name = "dLabelCheck";
            this.dLabelCheck.Size = new System.Drawing.Size(72, 24);
            // This caption and the check list caption share TabIndex 12. Equal values leave their
            // relative tab order to their order in the container's controls collection.
            this.dLabelCheck.TabIndex = 12;
            // The caption is "验证操作" (verify).
            this.dLabelCheck.Text = "验证操作";
            // 
            // dLabelDelete
            // 
            this.dLabelDelete.Font = new System.Drawing.Font("微软雅黑", 12F);
            // y 308 sits 5 px below the replace panel's bottom edge at 303.
            this.dLabelDelete.Location = new System.Drawing.Point(3, 308);
            this.dLabelDelete.Name = "dLabelDelete";
            this.dLabelDelete.Size = new System.Drawing.Size(72, 24);
            this.dLabelDelete.TabIndex = 9;
            // The caption is "删除操作" (delete).
            this.dLabelDelete.Text = "删除操作";
            // 
            // dLabelUpdate
            // 
            this.dLabelUpdate.Font = new System.Drawing.Font("微软雅黑", 12F);
            // The top-left caption, above the replace panel at y 25.
            this.dLabelUpdate.Location = new System.Drawing.Point(3, 3);
            this.dLabelUpdate.Name = "dLabelUpdate";
            this.dLabelUpdate.Size = new System.Drawing.Size(72, 24);
            this.dLabelUpdate.TabIndex = 8;
            // The caption is "替换操作" (replace).
            this.dLabelUpdate.Text = "替换操作";
            // 
            // dTabPageSetting
            // 
            this.dTabPageSetting.BackColor = System.Drawing.Color.Transparent;
            this.dTabPageSetting.Controls.Add(this.dPanelSetting);
            // Fill docking makes the page track its parent's client area. The 942x736 design size
            // below matches the operation container's.
            this.dTabPageSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dTabPageSetting.Location = new System.Drawing.Point(0, 1);
            this.dTabPageSetting.Name = "dTabPageSetting";
            this.dTabPageSetting.Size = new System.Drawing.Size(942, 736);
            // TabIndex 3 orders this page among its parent's children for keyboard navigation.
            this.dTabPageSetting.TabIndex = 3;
        }
    }
}
