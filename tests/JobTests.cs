using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using dalnoZa.Tools.ImageProcess;
using pshape;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    static string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "tbtone-" + Guid.NewGuid())).FullName;

    /// <summary>A photo of two colours, left and right half, written as PNG.</summary>
    static string Photo(string name, Color left, Color right)
    {
        Bitmap photo = new Bitmap(40, 30);
        using (Graphics g = Graphics.FromImage(photo))
        {
            g.Clear(left);
            g.FillRectangle(new SolidBrush(right), 20, 0, 20, 30);
        }
        string path = Path.Combine(folder, name);
        photo.Save(path, ImageFormat.Png);
        return path;
    }

    static TbAction Start(string path)
    {
        TbAction main = new TbAction();
        main.OpenPhoto(path);
        main.Show();
        return main;
    }

    static void Menu(TbAction main, string text)
    {
        main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripItem>())
            .First(item => item.Text.Replace("&", "") == text).PerformClick();
    }

    static T Open<T>() where T : Form
    {
        return Application.OpenForms.OfType<T>().Last();
    }

    /// <summary>A private field of the form or its bases.</summary>
    static T Field<T>(object form, string name)
    {
        for (Type type = form.GetType(); ; type = type.BaseType)
        {
            FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            if (field != null)
                return (T)field.GetValue(form);
        }
    }

    static void Click(object form, string button)
    {
        Field<Button>(form, button).PerformClick();
    }

    /// <summary>Runs act on the modal window T once it shows; the timer starts before the click that opens it.</summary>
    static void WhenShown<T>(Action<T> act) where T : Form
    {
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += delegate
        {
            T form = Application.OpenForms.OfType<T>().LastOrDefault();
            if (form == null)
                return;
            timer.Stop();
            act(form);
        };
        timer.Start();
    }

    static void Near(int r, int g, int b, Color pixel)
    {
        Assert.True(Math.Abs(pixel.R - r) <= 2 && Math.Abs(pixel.G - g) <= 2 && Math.Abs(pixel.B - b) <= 2,
            string.Format("expected {0},{1},{2} got {3}", r, g, b, pixel));
    }

    static Color Pixel(int x, int y)
    {
        return DrawContext.Current.OriginImage.GetPixel(x, y);
    }

    [Fact]
    public void StartShowsPhotoAndPreviewCommitUndoSave()
    {
        string path = Photo("start.png", Color.FromArgb(10, 20, 30), Color.FromArgb(200, 100, 50));
        TbAction main = Start(path);
        DrawContext context = DrawContext.Current;
        Near(10, 20, 30, context.PhotoFrame.photoImage.GetPixel(5, 5));
        Near(200, 100, 50, context.PhotoFrame.photoImage.GetPixel(25, 5));
        Assert.Equal(new Rectangle(0, 0, 40, 30), context.TestRubberBand.TrackerRect);

        Bitmap white = new Bitmap(10, 10);
        Graphics.FromImage(white).Clear(Color.White);
        context.DrawDestinationImage(white, new Rectangle(2, 2, 4, 4));
        Near(255, 255, 255, context.PhotoFrame.photoImage.GetPixel(5, 5));
        Near(10, 20, 30, context.PhotoFrame.photoImage.GetPixel(6, 6));
        Near(10, 20, 30, Pixel(5, 5));
        pShape.AddUndoInformation(0);
        Near(255, 255, 255, Pixel(5, 5));
        Menu(main, "Save");
        using (Bitmap saved = new Bitmap(path))
            Near(255, 255, 255, saved.GetPixel(5, 5));
        Menu(main, "Undo");
        Near(10, 20, 30, Pixel(5, 5));
        Near(10, 20, 30, context.PhotoFrame.photoImage.GetPixel(5, 5));
        main.Close();
    }
}
