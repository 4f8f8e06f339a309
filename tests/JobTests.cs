using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Sockets;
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
    /// <summary>
    /// A fresh folder per run keeps files from earlier runs out of the results.
    /// </summary>
    static string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "tbtone-" + Guid.NewGuid())).FullName;

    /// <summary>A photo of two colours, left and right half, written as PNG.</summary>
    static string Photo(string name, Color left, Color right)
    {
        Bitmap photo = new Bitmap(200, 60);
        using (Graphics g = Graphics.FromImage(photo))
        {
            g.Clear(left);
            // Columns x < 100 take left and x >= 100 take right, so the tests sample (5, y) and
            // (150, y).
            g.FillRectangle(new SolidBrush(right), 100, 0, 100, 60);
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
        // Only second-level menu items are searched, and "&Save" matches "Save".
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
        // A name that is not found ends in a NullReferenceException once the walk passes object.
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
        // A Forms timer ticks on the UI thread while the modal dialog's loop runs, so it can reach
        // the dialog that blocks the caller.
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += delegate
        {
            T form = Application.OpenForms.OfType<T>().LastOrDefault();
            if (form == null)
                return;
            // Stop first, so act runs once even if it pumps messages.
            timer.Stop();
            act(form);
        };
        timer.Start();
    }

    static void Near(int r, int g, int b, Color pixel)
    {
        // The tolerance of 2 per channel absorbs rounding in the filters.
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
        Near(200, 100, 50, context.PhotoFrame.photoImage.GetPixel(150, 5));
        // The selection starts as the whole 200x60 photo.
        Assert.Equal(new Rectangle(0, 0, 200, 60), context.TestRubberBand.TrackerRect);

        Bitmap white = new Bitmap(10, 10);
        Graphics.FromImage(white).Clear(Color.White);
        // Rectangle (2,2,4,4) spans 2..5, so (5,5) turns white and (6,6) does not. OriginImage
        // stays as it was until the commit.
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

    [Fact]
    public void BrightnessMovesPixelsByBrightnessAndContrast()
    {
        TbAction main = Start(Photo("brightness.png", Color.FromArgb(100, 150, 200), Color.FromArgb(10, 60, 80)));
        Menu(main, "Brightness");
        FormBrightnessPage page = Open<FormBrightnessPage>();
        Field<NumericUpDown>(page, "numericBrightness").Value = 20;
        Field<NumericUpDown>(page, "numericContrast").Value = 15;
        Click(page, "buttonOk");
        // 1.5 * (c - 127.5) + 127.5 + 20
        Near(106, 181, 255, Pixel(5, 5));
        // On the left, 200 gives 256.25, clamped to 255. On the right, 10 gives -28.75, clamped to
        // 0, and 60 and 80 give 46.25 and 76.25.
        Near(0, 46, 76, Pixel(150, 5));
        main.Close();
    }

    [Fact]
    public void ColorRenderLaysTheColourOverAtAlpha()
    {
        TbAction main = Start(Photo("render.png", Color.Gray, Color.Gray));
        Menu(main, "Color Render");
        FormColorRenderPage page = Open<FormColorRenderPage>();
        Field<NumericUpDown>(page, "mNUDRed").Text = "-";
        Field<NumericUpDown>(page, "mNUDRed").Value = 0;
        Field<NumericUpDown>(page, "mNUDGreen").Value = 0;
        Field<NumericUpDown>(page, "mNUDBlue").Text = "300";
        Field<NumericUpDown>(page, "mNUDAlpha").Value = 40;
        Click(page, "buttonOk");
        // Grey 128 at 60% with the colour at 40%: 0.6 * 128 = 76.8 gives 77. Blue "300" counts as
        // 255, so 76.8 + 102 = 178.8 gives 179.
        Near(77, 77, 179, Pixel(5, 5));
        main.Close();
    }

    [Fact]
    public void ColorHandlerTurnsRGBToHSVAndBack()
    {
        ColorHandler handler = new ColorHandler();
        // A grey with zero saturation and undefined hue is included alongside primaries and a
        // mixed hue.
        foreach (Color color in new[] { Color.Red, Color.Lime, Color.Blue, Color.FromArgb(255, 153, 102), Color.FromArgb(51, 51, 51) })
        {
            ColorHandler.RGB rgb = handler.HSVtoRGB(handler.RGBtoHSV(color));
            Assert.Equal(color.ToArgb(), Color.FromArgb(rgb.Red, rgb.Green, rgb.Blue).ToArgb());
        }
    }

    static int Dark(Func<Point, bool> where)
    {
        int count = 0;
        for (int x = 0; x < 200; x++)
            for (int y = 0; y < 60; y++)
                if (where(new Point(x, y)) && Pixel(x, y).R < 128)
                    count++;
        return count;
    }

    [Fact]
    public void AddTextWritesIntoTheSelection()
    {
        TbAction main = Start(Photo("text.png", Color.White, Color.White));
        Rectangle first = new Rectangle(5, 5, 80, 40), second = new Rectangle(110, 5, 80, 40);
        DrawContext.Current.TestRubberBand.TrackerRect = first;
        Menu(main, "Add Text");
        FormTextFont text = Open<FormTextFont>();
        Field<TextBox>(text, "textBox1").Text = "Hello";
        // Going through -1 makes index 1 raise SelectedIndexChanged even if it was already
        // selected.
        Field<ComboBox>(text, "comboFontSize").SelectedIndex = -1;
        Field<ComboBox>(text, "comboFontSize").SelectedIndex = 1;
        Click(text, "buttonOk");
        Assert.True(Dark(first.Contains) > 0);
        Assert.Equal(0, Dark(point => !first.Contains(point)));
        DrawContext.Current.TestRubberBand.TrackerRect = second;
        Menu(main, "Add Text");
        text = Open<FormTextFont>();
        Field<TextBox>(text, "textBox1").Text = "World";
        // Apply leaves the form open, which is why it is closed below. The first text must survive
        // the second.
        Click(text, "buttonApply");
        Assert.True(Dark(first.Contains) > 0 && Dark(second.Contains) > 0);
        Assert.Equal(0, Dark(point => !first.Contains(point) && !second.Contains(point)));
        text.Close();
        main.Close();
    }

    [Fact]
    public void RedEyeTurnsRedPixelsOfTheSelection()
    {
        // Red exceeds green by 90: over the bar's 0.3 * 255, under the starting 0.4 * 255. Skin by 50.
        TbAction main = Start(Photo("redeye.png", Color.FromArgb(200, 110, 100), Color.FromArgb(230, 180, 150)));
        DrawContext.Current.TestRubberBand.TrackerRect = new Rectangle(10, 10, 180, 40);
        Menu(main, "Red Eye");
        FormRedEye redEye = Open<FormRedEye>();
        Field<ComboBox>(redEye, "comboBoxColor").SelectedItem = "Blue";
        Field<TrackBar>(redEye, "trackBarValue").Value = 30;
        Click(redEye, "buttonOk");
        // The selection covers x 10..189 and y 10..49. (5,5) lies outside it, and the skin at
        // (150,30) lies inside but under the bar.
        Near(0, 0, 255, Pixel(50, 30));
        Near(200, 110, 100, Pixel(5, 5));
        Near(230, 180, 150, Pixel(150, 30));
        main.Close();
    }

    [Fact]
    public void NegativeInvertsAndRGBMovesChannels()
    {
        TbAction main = Start(Photo("negative.png", Color.FromArgb(10, 20, 30), Color.FromArgb(200, 100, 50)));
        Menu(main, "Negative");
        Click(Open<Negative>(), "buttonOk");
        // Negative gives 255 - c. RGB then adds 40 to red, so 245 + 40 is clamped to 255, and
        // takes 40 from blue.
        Near(245, 235, 225, Pixel(5, 5));
        Near(55, 155, 205, Pixel(150, 5));
        Menu(main, "RGB");
        RGBChannelControl rgb = Open<RGBChannelControl>();
        Field<TrackBar>(rgb, "trackBarRed").Value = 40;
        Field<TrackBar>(rgb, "trackBarBlue").Value = -40;
        Click(rgb, "buttonOk");
        Near(255, 235, 185, Pixel(5, 5));
        Near(95, 155, 165, Pixel(150, 5));
        main.Close();
    }

    static string outbox = Path.Combine(folder, "outbox");

    static JobTests()
    {
        // The background thread keeps the listener from holding the test process open. The sleep
        // gives it time to start before the first upload.
        new Thread(() => ShareServer.Main(new[] { "http://localhost:18080/", outbox })) { IsBackground = true }.Start();
        Thread.Sleep(500);
    }

    [Theory, InlineData(0, "facebook"), InlineData(1, "msn"), InlineData(2, "spaces")]
    public void ShareUploadsEachFile(int entry, string service)
    {
        string[] files = { Photo("one.png", Color.Red, Color.Blue), Photo("two.png", Color.Lime, Color.Yellow) };
        // The space survives because the server unescapes the URL path before saving.
        string name = "my " + service;
        // This must be registered before CreateInstance, which shows FbShare modally and blocks.
        WhenShown<FbShare>(share =>
        {
            Field<TextBox>(share, "textBoxName").Text = name;
            Click(share, "buttonSend");
        });
        if (entry == 0)
            new FacebookEntry().CreateInstance(files);
        else if (entry == 1)
            new MsnEntry().CreateInstance(files);
        else
            new MsnSpaceEntry().CreateInstance(files);
        foreach (string file in files)
            Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Path.Combine(outbox, service, name, Path.GetFileName(file))));
        if (entry == 2)
            Assert.Equal(name, TbTone.Common.SpaceName);
    }

    [Fact]
    public void ProgressSendsNothingOnceStopIsListed()
    {
        FormProgress progress = new FormProgress(new[] { Photo("stop.png", Color.Red, Color.Red) });
        // A listed "Stop" must keep any request, and so the folder, from being made.
        Field<List<string>>(progress, "File").Add("Stop");
        progress.Address = "http://localhost:18080/stop/";
        progress.ShowDialog();
        Assert.False(Directory.Exists(Path.Combine(outbox, "stop")));
    }

    [Fact]
    public void EmailSendsOneMailWithEveryPhoto()
    {
        string[] files = { Photo("mail1.png", Color.Red, Color.Blue), Photo("mail2.png", Color.Lime, Color.Yellow) };
        string maildir = Path.Combine(folder, "maildir");
        // The Mailbox handler writes each mail as a file under maildir/new.
        Process server = Process.Start("/usr/bin/python3", "-m aiosmtpd -n -l localhost:12525 -c aiosmtpd.handlers.Mailbox " + maildir);
        // Wait up to 10 s, 100 tries of 100 ms, for the port to open.
        for (int i = 0; i < 100 && !Connects(); i++)
            Thread.Sleep(100);
        try
        {
            string error = null;
            WhenShown<GmailEmail>(email =>
            {
                Field<TextBox>(email, "textBoxFrom").Text = "me@gmail.com";
                Click(email, "buttonSend");
                // With no recipient the send must fail, leaving the form visible with an error.
                error = email.Visible ? Field<Label>(email, "labelError").Text : null;
                Field<TextBox>(email, "textBoxTo").Text = "you@example.com";
                Click(email, "buttonSend");
            });
            new EmailEntry().CreateInstance(files, null);
            Assert.False(string.IsNullOrEmpty(error));
            string[] mails = Directory.GetFiles(Path.Combine(maildir, "new"));
            Assert.Single(mails);
            string mail = File.ReadAllText(mails[0]);
            Assert.Contains("To: you@example.com", mail);
            foreach (string file in files)
                Assert.Contains(Convert.ToBase64String(File.ReadAllBytes(file)), mail.Replace("\r", "").Replace("\n", ""));
        }
        finally
        {
            // Killing in finally stops the SMTP server from outliving a failed assertion.
            server.Kill();
        }
    }

    static bool Connects()
    {
        try
        {
            new TcpClient("localhost", 12525).Close();
            return true;
        }
        catch (SocketException)
        {
            return false;
        }
    }
}
