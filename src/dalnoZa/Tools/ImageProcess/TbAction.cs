using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using TbTone.Properties;

namespace dalnoZa.Tools.ImageProcess
{
    /// <summary>
    /// The main window: one photo in a PhotoViewer, with the File, Edit, Tools and Share menus.
    /// </summary>
    public class TbAction : Form
    {
        PhotoViewer photoViewer = new PhotoViewer();
        /// <summary>
        /// Kept as a field so OpenPhoto can enable it.
        /// </summary>
        ToolStripMenuItem tools = new ToolStripMenuItem("&Tools");
        string fileName;

        public TbAction()
        {
            Text = "TbTone";
            Size = new Size(800, 600);
            ToolStripMenuItem file = new ToolStripMenuItem("&File"), edit = new ToolStripMenuItem("&Edit"),
                share = new ToolStripMenuItem("&Share");
            file.DropDownItems.Add("&Open...", null, delegate
            {
                OpenFileDialog dialog = new OpenFileDialog();
                if (dialog.ShowDialog() == DialogResult.OK)
                    OpenPhoto(dialog.FileName);
            });
            file.DropDownItems.Add("&Save", null, delegate
            {
                // Nothing to save until a photo has been opened.
                if (DrawContext.Current == null)
                    return;
                // ".jpg" becomes "*.JPG" and is matched against each encoder's extension list,
                // such as "*.JPG;*.JPEG". Without a match nothing is written. The committed
                // OriginImage is saved, not the preview.
                string extension = "*" + Path.GetExtension(fileName).ToUpper();
                foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
                    if (codec.FilenameExtension.Contains(extension))
                        DrawContext.Current.OriginImage.Save(fileName, codec, null);
            });
            edit.DropDownItems.Add("&Undo", null, delegate
            {
                DrawContext context = DrawContext.Current;
                // With no photo or an empty history there is nothing to undo.
                if (context == null || context.UndoImages.Count == 0)
                    return;
                context.OriginImage = context.UndoImages.Pop();
                // Copies the restored image to the view and discards any preview.
                context.SetImageOrgin();
            });
            // Enabled once OpenPhoto has loaded a photo.
            tools.Enabled = false;
            tools.DropDownItems.Add("Add Text", Resources.addtext16, delegate { new AddTextEntry().CreateInstance(photoViewer); });
            tools.DropDownItems.Add("Brightness", Resources.liangdu, delegate { new BrightnessEntry().CreateInstance(photoViewer); });
            tools.DropDownItems.Add("Color Render", Resources.danse, delegate { new ColorRenderEntry().CreateInstance(photoViewer); });
            tools.DropDownItems.Add("Negative", null, delegate { new NegativeEntry().CreateInstance(photoViewer); });
            tools.DropDownItems.Add("RGB", Resources.RGB, delegate { new RGBEntry().CreateInstance(photoViewer); });
            tools.DropDownItems.Add("Red Eye", Resources.quhongyan, delegate { new RedEyeEntry().CreateInstance(photoViewer); });
            // Sharing works on files chosen from disk, not on the open photo. Cancelling the
            // dialog does nothing.
            share.DropDownItems.Add("E-mail", null, delegate { string[] files = PickPhotos(); if (files != null) new EmailEntry().CreateInstance(files, this); });
            share.DropDownItems.Add("Facebook", null, delegate { string[] files = PickPhotos(); if (files != null) new FacebookEntry().CreateInstance(files); });
            share.DropDownItems.Add("MSN", null, delegate { string[] files = PickPhotos(); if (files != null) new MsnEntry().CreateInstance(files); });
            share.DropDownItems.Add("MSN Space", null, delegate { string[] files = PickPhotos(); if (files != null) new MsnSpaceEntry().CreateInstance(files); });
            MenuStrip menu = new MenuStrip();
            menu.Items.AddRange(new ToolStripItem[] { file, edit, tools, share });
            photoViewer.Dock = DockStyle.Fill;
            Controls.Add(photoViewer);
            Controls.Add(menu);
            MainMenuStrip = menu;
        }

        string[] PickPhotos()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Multiselect = true;
            return dialog.ShowDialog() == DialogResult.OK ? dialog.FileNames : null;
        }

        public void OpenPhoto(string path)
        {
            Bitmap photo;
            // Copying into a new Bitmap lets the image from FromFile be disposed, which frees the
            // file so Save can overwrite it.
            using (Image image = Image.FromFile(path))
                photo = new Bitmap(image);
            fileName = path;
            // The new context shows the photo and resets the selection.
            DrawContext.Current = new DrawContext(this, photoViewer, photo);
            tools.Enabled = true;
        }

        public void LLPLFwWB()
        {
        }
    }
}
