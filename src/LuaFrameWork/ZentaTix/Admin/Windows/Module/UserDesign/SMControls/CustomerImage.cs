/*
 * Builds a PictureBox from an EventCondition, applying its name, visibility, enabled state,
 * position and size, then loads the image named by Src and sets the size mode. GetImage loads an
 * absolute path, a path relative to the application's startup folder or, failing that, a matching
 * web address. It returns null when nothing loads, and Init then falls back to ErrorImage.
 * GetSizeMode maps a mode name to PictureBoxSizeMode without regard to case, with Normal as the
 * fallback.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using UserDesign.SMGui.Common;
using System.Drawing;
using System.Net;
using System.IO;
using log4net;
using System.Reflection;
using System.Text.RegularExpressions;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    /// <summary>
    /// 不提供图像有效性检查
    /// </summary>
    public class CustomerImage : PictureBox
    {
        EventCondition eventCondition;
        private ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        private System.ComponentModel.IContainer components;
        string guid = string.Empty;
        /// <summary>
        /// Init reads eventCondition straight away, so the argument must not be null.
        /// </summary>
        public CustomerImage(EventCondition eventCondition)
        {
            InitializeComponent();
            this.eventCondition = eventCondition;
            Init();
        }
        private void Init()
        {
            this.Name = eventCondition.Name;
            this.Visible = eventCondition.Visible;
            this.Enabled = eventCondition.CtrlEnable;
            if (eventCondition.Position != null)
            {
                Upleft up = eventCondition.Position.Upleft;
                if (up != null)
                    this.Location = new Point(up.X, up.Y);
                CustomSize size = eventCondition.Position.Size;
                if (size != null)
                    this.Size = new Size(size.W, size.H);
            }
            // A null result, whether from an unknown extension, a missing file or a failed
            // download, is replaced by the control's ErrorImage.
            this.Image = GetImage(eventCondition.Src);
            if (this.Image == null)
            {
                this.Image = this.ErrorImage;
            }

            if (eventCondition.SizeMode != null)
                this.SizeMode = GetSizeMode(eventCondition.SizeMode);
            else
                this.SizeMode = PictureBoxSizeMode.Normal;
        }

        /// <summary>
        /// The extension must exactly match one of the listed entries, case included, so
        /// "photo.JPG" yields null; a null path gives a null extension and also yields null.
        /// </summary>
        public static Image GetImage(string path)
        {
            Image image = null;
            #region 获取文件类型

            string[] fileTypes = new string[] { ".bmp", ".jpg", ".jpeg", ".gif", ".tiff", ".png" };

            string fileType = Path.GetExtension(path);
            #endregion

            foreach (string type in fileTypes)
            {
                if (type == fileType)
                {
                    if (Path.IsPathRooted(path))
                    {
                        // A missing absolute file goes on to the next extension, which cannot
                        // match, so the method returns null.
                        if (!File.Exists(path))
                        {
                            continue;
                        }
                        // The image reads from a copy of the bytes in memory, as GDI+ keeps
                        // reading its source stream for the image's lifetime.
                        using (Stream fileStream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            MemoryStream memoryStream = new MemoryStream();
                            fileStream.CopyTo(memoryStream);
                            image = Image.FromStream(memoryStream);
                        }
                    }
                    else
                    {
                        // A relative path is resolved against the executable's folder, for example
                        // "img\\a.png" becomes StartupPath\\img\\a.png.
                        string file = Application.StartupPath + "\\" + path;
                        if (File.Exists(file))
                            using (Stream fileStream = File.Open(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                            {
                                MemoryStream memoryStream = new MemoryStream();
                                fileStream.CopyTo(memoryStream);
                                image = Image.FromStream(memoryStream);
                            }
                        else
                        {
                            // The web fallback applies only to http, https, ftp, mms or rtsp
                            // addresses ending in gif, jpg or png; any exception is swallowed and
                            // the result stays null.
                            try
                            {
                                string regex = @"((?:http|https|ftp|mms|rtsp)://(&(?=amp;)|[A-Za-z0-9\./=\?%_~@#:;\+\-])+(gif|jpg|png))";
                                Regex reg = new Regex(regex, RegexOptions.IgnoreCase);
                                if (reg.IsMatch(path))
                                    using (Stream stream = WebRequest.Create(path).GetResponse().GetResponseStream())
                                    {
                                        MemoryStream memoryStream = new MemoryStream();
                                        stream.CopyTo(memoryStream);
                                        image = Image.FromStream(memoryStream);
                                        break;
                                    }

                            }
                            catch
                            {

                            }
                        }

                    }
                }
            }
            return image;

        }

        /// <summary>
        /// Compares each PictureBoxSizeMode field name with the input using current-culture
        /// case-insensitive comparison, so "zoom" gives Zoom, while null or an unknown name gives
        /// Normal.
        /// </summary>
        public static System.Windows.Forms.PictureBoxSizeMode GetSizeMode(string sizeMode)
        {
            PictureBoxSizeMode mode;
            foreach (System.Reflection.FieldInfo fi in typeof(PictureBoxSizeMode).GetFields())
            {
                if (string.Equals(fi.Name, sizeMode, StringComparison.CurrentCultureIgnoreCase))
                {
                    mode = (PictureBoxSizeMode)Enum.Parse(typeof(PictureBoxSizeMode), fi.Name, true);
                    return mode;
                }

            }
            mode = PictureBoxSizeMode.Normal;
            return mode;

        }

        /// <summary>
        /// This designer constructor registers the control with the container but skips Init, so no
        /// EventCondition settings or image are applied.
        /// </summary>
        public CustomerImage(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();



        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
