/*
 * Draws a round progress gauge made of a filled disc, an outer ring over its edge, a gradient arc
 * and centered text with a translucent offset shadow. The arc's sweep follows Value's position
 * between Minimum and Maximum. Once a Driver is set and raises ConstructionCompleted, the control
 * finds the tag named by TagName and feeds its parsed double value into Value on each change. The
 * range setters keep Minimum below Maximum and Value between them. The appearance and range
 * setters call Invalidate, so OnPaint redraws from the fields, and both resize hooks force the
 * control square so the circles stay round.
 */
using System;
using QUADANIX.ToolExtensions.ExtensionMethods;
using QUADANIX.ToolExtensions.TagCollection;
using QUADANIX.iLEANTools.License;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace QUADANIX.iLEANTools.CircularProgress
{
    [DefaultProperty("Driver")]
    public class iCircularProgress : Control
    {
        private iDriver driver;
        /// <summary>
        /// minimum starts at 0, value at 50 and maximum at 100; the setters keep minimum &lt;
        /// maximum and value inside that range.
        /// </summary>
        private double minimum;
        //------------------ Inner Circle
        private Color innerInitialColor = Color.Orange;
        private Color innerFinalColor = Color.Orange;
        private float innerWidth = 20;
        private LinearGradientMode gradientMode = LinearGradientMode.ForwardDiagonal;
        //------------------ Outer Circle
        private Color outerColor = Color.Silver;
        private float outerWidth = 20;
        //------------------- Value
        private double value = 50;
        private double maximum = 100;
        //----------------- TextMode
        private TextMode textMode = TextMode.Value;

        #region Design

        /// <summary>
        /// Removing the handler from the old driver first keeps exactly one subscription, even when
        /// the same driver is assigned twice.
        /// </summary>
        [Category("QUADANIX Settings")]
        [Description("Select driver object.")]
        public iDriver Driver
        {
            get
            {
                return driver;
            }
            set
            {
                if (driver != null)
                {
                    driver.ConstructionCompleted -= Driver_ConstructionCompleted;
                }

                driver = value;

                if (driver != null)
                {
                    driver.ConstructionCompleted += Driver_ConstructionCompleted;
                }
            }
        }

        /// <summary>
        /// Read only when ConstructionCompleted fires; changing it afterwards does not rebind.
        /// </summary>
        [Category("QUADANIX Settings")]
        [Description("Select tag for QUADANIX control.")]
        [Editor(typeof(SmartTagEditor), typeof(UITypeEditor))]
        public string TagName { get; set; }

        [Category("QUADANIX Settings")]
        [Description("Initial color of the inner circle.")]
        public Color InnerInitialColor
        {
            get
            {
                return innerInitialColor;
            }
            set
            {
                innerInitialColor = value;
                Invalidate();
            }
        }

        [Category("QUADANIX Settings")]
        [Description("Final color of the inner circle.")]
        public Color InnerFinalColor
        {
            get
            {
                return innerFinalColor;
            }
            set
            {
                innerFinalColor = value;
                Invalidate();
            }
        }

        [Category("QUADANIX Settings")]
        [Description("Width of the inner circle.")]
        public float InnerWidth
        {
            get
            {
                return innerWidth;
            }
            set
            {
                innerWidth = value;
                Invalidate();
            }
        }

        [Category("QUADANIX Settings")]
        [Description("Gradient mode of inner circle.")]
        public LinearGradientMode GradientMode
        {
            get
            {
                return gradientMode;
            }
            set
            {
                gradientMode = value;
                Invalidate();
            }
        }

        [Category("QUADANIX Settings")]
        [Description("Color of the outer circle.")]
        public Color OuterColor
        {
            get
            {
                return outerColor;
            }
            set
            {
                outerColor = value;
                Invalidate();
            }
        }

        [Category("QUADANIX Settings")]
        [Description("Width of the outer circle.")]
        public float OuterWidth
        {
            get
            {
                return outerWidth;
            }
            set
            {
                outerWidth = value;
                Invalidate();
            }
        }

        [Category("QUADANIX Settings")]
        [Description("Current value of the circular progress.")]
        public double Value
        {
            get
            {
                return value;
            }
            set
            {
                // Out-of-range values are clamped rather than rejected: with range 0..100, setting
                // 130 stores 100 and setting -5 stores 0.
                if (value > maximum)
                {
                    this.value = maximum;
                }
                else if (value < minimum)
                {
                    this.value = minimum;
                }
                else
                {
                    this.value = value;
                }

                Invalidate();
            }
        }

        [Category("QUADANIX Settings")]
        [Description("Minimum acceptable value for the circle progress.")]
        public double Minimum
        {
            get
            {
                return minimum;
            }
            set
            {
                // A minimum that is not below maximum is silently ignored. To move the range from
                // 0..100 to 150..250, set Maximum first, because setting Minimum to 150 first
                // would be dropped.
                if (value >= maximum)
                {
                    return;
                }

                // A value at or below the new minimum is raised to it: value 50 becomes 60 when
                // Minimum is set to 60.
                if (this.value <= value)
                {
                    this.value = value;
                }

                minimum = value;

                Invalidate();
            }
        }

        [Category("QUADANIX Settings")]
        [Description("Maximum acceptable value for the circle progress.")]
        public double Maximum
        {
            get
            {
                return maximum;
            }
            set
            {
                // The mirror rule applies here: a maximum that is not above minimum is ignored,
                // and a value at or above the new maximum is lowered to it.
                if (value <= minimum)
                {
                    return;
                }

                if (this.value >= value)
                {
                    this.value = value;
                }

                maximum = value;

                Invalidate();
            }
        }

        [Category("QUADANIX Settings")]
        [Description("Mode of primary text.")]
        public TextMode TextMode
        {
            get
            {
                return textMode;
            }
            set
            {
                textMode = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Stored in this override without calling the base Text, and setting it does not
        /// invalidate. OnPaint overwrites it for the None, Value and Percentage modes, so assigned
        /// text lasts only under any other TextMode.
        /// </summary>
        [Category("QUADANIX Settings")]
        [Description("Primary text.")]
        public override string Text { get; set; }
        #endregion

        public iCircularProgress()
        {
            // SupportsTransparentBackColor lets BackColor carry alpha, and Opaque tells WinForms
            // not to paint a background before OnPaint, which paints its own.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            SetStyle(ControlStyles.Opaque, true);

            BackColor = Color.Black;

            ForeColor = Color.White;

            // The default 150x150 size is already square, and MinimumSize keeps the gauge at least
            // 100 pixels across.
            Size = new Size(150, 150);

            Font = new Font("Segoe UI", 25);

            MinimumSize = new Size(100, 100);

            DoubleBuffered = true;
        }

        private void Driver_ConstructionCompleted()
        {
            LicenseManagement.Instance.Start();

            // TagName is looked up once; if the driver returns no tag, the control keeps its
            // designer value.
            ITag tag = driver.GetTagByName(TagName);

            if (tag == null)
            {
                return;
            }

            // Text that does not parse leaves Value as it is, and parsed values still pass through
            // the clamping setter.
            tag.TagValueChanged += (sender, e) =>
            {
                if (double.TryParse(tag.Value, out double newValue))
                {
                    this.SynchronizedInvokeAction(() => Value = newValue);
                }
            };

            // The current tag value is applied once at binding, so the gauge does not wait for the
            // first change.
            if (double.TryParse(tag.Value, out double currentValue))
            {
                this.SynchronizedInvokeAction(() => Value = currentValue);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Both resize hooks call SetStandardSize, so a control stretched to 200x150 becomes
            // 200x200.
            SetStandardSize();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            SetStandardSize();
        }

        protected override void OnPaintBackground(PaintEventArgs p)
        {
            base.OnPaintBackground(p);
        }

        private void SetStandardSize()
        {
            // The larger side wins. Assigning Size raises the resize hooks once more, and that
            // pass settles because both sides are now equal.
            int size = Math.Max(Width, Height);
            Size = new Size(size, size);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);  //raise the paint event

            //create a bitmap (canvas) to draw on
            using (Bitmap b = new Bitmap(Width, Height))
            {
                // All drawing goes through g into an off-screen bitmap that is copied to the
                // screen at the end. Pixels outside the disc stay transparent in that bitmap, so
                // the parent background painted directly onto e.Graphics still shows at the
                // corners.
                using (Graphics g = Graphics.FromImage(b))
                {
                    //update the Graphics object with some high-quality,
                    //anti-aliasing, rendering settings.
                    g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                    g.CompositingQuality = CompositingQuality.HighQuality;
                    g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    g.SmoothingMode = SmoothingMode.AntiAlias;

                    //-- Parent Background
                    PaintTransparentBackground(this, e);

                    //-- Draw Background
                    using (SolidBrush backgroundBrush = new SolidBrush(BackColor))
                    {
                        // For a 150-pixel control, the disc spans 18 to 132 (Width - 36 = 114
                        // pixels). The default 20-pixel outer pen, centered on that edge, reaches
                        // from 8 to 142.
                        g.FillEllipse(backgroundBrush, 18, 18, (Width - 48) + 12, (Height - 48) + 12);//| Don't Change |//
                    }

                    //-- Draw Outer Circle
                    using (Pen outerPen = new Pen(OuterColor, OuterWidth))
                    {
                        g.DrawEllipse(outerPen, 18, 18, (Width - 48) + 12, (Height - 48) + 12);
                    }

                    //-- Draw Inner Circle 
                    using (LinearGradientBrush gradientBrush = new LinearGradientBrush(ClientRectangle, innerInitialColor, innerFinalColor, GradientMode))
                    {
                        // The gradient spans the whole ClientRectangle, so each part of the arc
                        // takes its color from its position in the control, not from progress.
                        // With ForwardDiagonal, colors run from top-left to bottom-right.
                        using (Pen lineGradientPen = new Pen(gradientBrush, InnerWidth))
                        {
                            lineGradientPen.StartCap = LineCap.Flat;
                            lineGradientPen.EndCap = LineCap.Flat;

                            // Angles run clockwise in degrees, so -90 starts at the top. The sweep
                            // is 360 times the value's fraction of the range: range 0..100 with
                            // value 50 gives 180, a half ring, and a value equal to Minimum gives
                            // 0.
                            g.DrawArc(
                                lineGradientPen,
                                18,
                                18,
                                (Width - 35) - 2,
                                (Height - 35) - 2,
                                -90,
                                (int)Math.Round(360f / (maximum - minimum) * (value - minimum)));
                        }
                    }

                    //-- Draw Text
                    switch (this.TextMode)
                    {
                        case TextMode.None:
                            Text = string.Empty;
                            break;
                        case TextMode.Value:
                            Text = value.ToString();
                            break;
                        // Convert.ToInt32 rounds halves to even: range 0..80 with value 50 gives
                        // 62.5, shown as 62.
                        case TextMode.Percentage:
                            Text = Convert.ToString(Convert.ToInt32(100f / (maximum - minimum) * (value - minimum)));
                            break;
                    }

                    if (Text != string.Empty)
                    {
                        using (SolidBrush textBrush = new SolidBrush(ForeColor))
                        {
                            // The shadow is the same text drawn 2 pixels right and down in
                            // ForeColor at alpha 100, then covered by the full-color text.
                            int shadowOffset = 2;

                            SizeF stringSize = g.MeasureString(Text, Font);

                            SolidBrush backTextBrush = new SolidBrush(Color.FromArgb(100, ForeColor));
                            // Centering subtracts half the measured text from integer halves of
                            // the control size: for width 150 and text 40 pixels wide, x is 75 -
                            // 20 = 55.
                            g.DrawString(Text, Font, backTextBrush, Convert.ToInt32((Width / 2 - stringSize.Width / 2)) + shadowOffset, Convert.ToInt32((Height / 2 - stringSize.Height / 2)) + shadowOffset);
                            backTextBrush.Dispose();
                            g.DrawString(Text, Font, textBrush, Convert.ToInt32((Width / 2 - stringSize.Width / 2)), Convert.ToInt32((Height / 2 - stringSize.Height / 2)));
                        }
                    }

                    //draw the (updated) bitmap to the control's
                    //graphics object, releasing the various GDI objects in the process.
                    e.Graphics.DrawImage(b, 0, 0);  //draw the image to the form
                    g.Dispose();                    //free up g
                    b.Dispose();                    //free up b
                }
            }
        }

        /// <summary>
        /// Draws the background colours of parent
        /// </summary>
        /// <param name="control"></param>
        /// <param name="e"></param>
        private static void PaintTransparentBackground(Control control, PaintEventArgs e)
        {
            // Without a parent, or with visual styles not rendering, nothing is painted here and
            // the transparent corners receive no background from this method.
            if (control.Parent == null || !Application.RenderWithVisualStyles)
            {
                return;
            }

            // DrawParentBackground paints the part of the parent that lies behind this control's
            // client rectangle onto the given graphics.
            ButtonRenderer.DrawParentBackground(e.Graphics, control.ClientRectangle, control);
        }
    }
}
