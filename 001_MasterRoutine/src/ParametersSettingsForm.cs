/*
 * Shows Program.ParSettings in a property grid, so edits change the live settings object at once.
 * A flag records whether any value changed. Save sets ReStartEnable only when that flag is set,
 * then closes the dialog with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SmartNet;

namespace MasterRoutine
{
    /// <summary>
    /// 参数设置
    /// Program.ParSettings in a property grid (its Category and Description attributes group and
    /// describe the rows). Edits apply to the settings at once; Save closes the dialog and, when a
    /// value was changed, sets ReStartEnable; the main window then saves ParametersConfig.json and
    /// offers the restart.
    /// </summary>
    public class ParametersSettingsForm : FormBase
    {
        private PropertyGrid propertyGrid;
        private FlowLayoutPanel panelButtons;
        private Button buttonSave;
        private bool changed;

        public ParametersSettingsForm()
        {
            InitializeComponent();
            // The grid edits this instance directly, so there is no copy to apply or roll back.
            propertyGrid.SelectedObject = Program.ParSettings;
        }

        private void ParametersSettingsForm_Load(object sender, EventArgs e)
        {
            if (Owner != null)
            {
                // Forces full alpha, so the form gets an opaque copy of the owner's colour.
                BackColor = Color.FromArgb(255, Owner.BackColor);
                BackgroundImage = Owner.BackgroundImage;
            }
            else
            {
                BackColor = Color.FromArgb(48, 166, 106);
            }
        }

        private void PropertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Stays true once set, even if a value is edited back to its old content.
            changed = true;
        }

        private void ButtonSave_Click(object sender, EventArgs e)
        {
            if (changed)
            {
                Program.ParSettings.ReStartEnable = true;
            }
            DebugHelper.WriteLine("参数设置已保存.");
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            propertyGrid = new PropertyGrid();
            panelButtons = new FlowLayoutPanel();
            buttonSave = new Button();
            panelButtons.SuspendLayout();
            SuspendLayout();
            propertyGrid.Dock = DockStyle.Fill;
            propertyGrid.Name = "propertyGrid";
            propertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(PropertyGrid_PropertyValueChanged);
            panelButtons.Controls.Add(buttonSave);
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.FlowDirection = FlowDirection.RightToLeft;
            panelButtons.Height = 50;
            panelButtons.Name = "panelButtons";
            buttonSave.Font = new Font("微软雅黑", 12F);
            buttonSave.Name = "buttonSave";
            buttonSave.Size = new Size(100, 38);
            buttonSave.Text = "保存";
            buttonSave.Click += new EventHandler(ButtonSave_Click);
            ClientSize = new Size(600, 560);
            Controls.Add(propertyGrid);
            Controls.Add(panelButtons);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ParametersSettingsForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "参数设置";
            Load += new EventHandler(ParametersSettingsForm_Load);
            panelButtons.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
