/*
 * Shows the shared application settings in a property grid and takes its colours from the window
 * that opens it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MasterRoutine
{
    /// <summary>
    /// 系统设置
    /// Program.AppSettings in a property grid; edits apply at once and the main window saves them
    /// when the dialog closes.
    /// </summary>
    public class ApplicationSettingsForm : FormBase
    {
        private PropertyGrid propertyGrid;

        public ApplicationSettingsForm()
        {
            InitializeComponent();
            // Bound after InitializeComponent, which creates propertyGrid; before that call the
            // field is still null.
            propertyGrid.SelectedObject = Program.AppSettings;
        }

        private void ApplicationSettingsForm_Load(object sender, EventArgs e)
        {
            if (Owner != null)
            {
                // Alpha 255 makes the owner's colour fully opaque; without an owner a fixed green
                // is used.
                BackColor = Color.FromArgb(255, Owner.BackColor);
                BackgroundImage = Owner.BackgroundImage;
            }
            else
            {
                BackColor = Color.FromArgb(48, 166, 106);
            }
        }

        private void InitializeComponent()
        {
            propertyGrid = new PropertyGrid();
            SuspendLayout();
            propertyGrid.Dock = DockStyle.Fill;
            propertyGrid.Name = "propertyGrid";
            ClientSize = new Size(600, 560);
            Controls.Add(propertyGrid);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ApplicationSettingsForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "系统设置";
            Load += new EventHandler(ApplicationSettingsForm_Load);
            ResumeLayout(false);
        }
    }
}
