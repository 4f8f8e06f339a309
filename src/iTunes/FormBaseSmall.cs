using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using dalnoZa.Tools.ImageProcess;
using pshape;
using TbTone.Properties;

namespace iTunes
{
    /// <summary>
    /// Base of the tool windows: the opened photo's DrawContext, the main window, and the shared look.
    /// </summary>
    public class FormBaseSmall : Form
    {
        public DrawContext DrawContext
        {
            get { return DrawContext.Current; }
        }

        public TbAction Applicationx
        {
            get { return (TbAction)DrawContext.AppToolsForm; }
        }

        public void PerfromAction(MethodInvoker action)
        {
            Cursor = Cursors.WaitCursor;
            action();
            Cursor = Cursors.Default;
        }

        public void UndoMe(int layerIndex)
        {
            pShape.AddUndoInformation(layerIndex);
        }

        protected void SetTitle(string title)
        {
            Text = title;
        }

        protected void SetIconx16(string name)
        {
            Bitmap bitmap = Resources.ResourceManager == null ? null : (Bitmap)Resources.ResourceManager.GetObject(name);
            if (bitmap != null)
                Icon = Icon.FromHandle(bitmap.GetHicon());
        }

        /// <summary>
        /// The combo boxes get the current UI language; the other controls get the ARGB text colour given last.
        /// </summary>
        protected void SetupMultiLanguageControls(params object[] controls)
        {
            Color color = Color.FromArgb(unchecked((int)(uint)controls[controls.Length - 1]));
            foreach (object control in controls)
            {
                ComboBox comboBox = control as ComboBox;
                if (comboBox != null)
                {
                    comboBox.Items.Add(CultureInfo.CurrentUICulture.DisplayName);
                    comboBox.SelectedIndex = 0;
                }
                else if (control is Control)
                    ((Control)control).ForeColor = color;
            }
        }

        protected void SetBackgroundToAlphaPanelsWithWallpaper(Color color, params Panel[] panels)
        {
            foreach (Panel panel in panels)
                panel.BackColor = color;
        }

        /// <summary>
        /// Each text becomes the tooltip of the next input control in tab order.
        /// </summary>
        protected void CreateToolTip(params string[] texts)
        {
            ToolTip toolTip = new ToolTip();
            Control control = this;
            foreach (string text in texts)
            {
                do
                    control = GetNextControl(control, true);
                while (control != null && !control.TabStop);
                if (control == null)
                    return;
                toolTip.SetToolTip(control, text);
            }
        }
    }
}
