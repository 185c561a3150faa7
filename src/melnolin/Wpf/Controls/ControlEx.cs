/*
 * Defines toolbar buttons, one plain and one toggle, whose look is built entirely in code. Each
 * constructor assembles a control template of a Grid that holds a named Border behind a
 * ContentPresenter. Triggers recolour that Border for the hover, pressed and disabled or checked
 * states, and the template is wrapped in a 22x22 style. Setting ImageSource, ImageWidth or
 * ImageHeight rebuilds the button's content as a DisabledImage. DisabledImage reacts to its own
 * IsEnabled changes by swapping its bitmap for a grayscale copy masked by the original, and swaps
 * back when enabled again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace melnolin.Wpf.Controls
{
    #region ToolButtonEx

    /// <summary>
    /// ツールバー用ボタン
    /// </summary>
    internal class ToolButtonEx : Button
    {
        #region DependencyProperty

        /// <summary>
        /// These are registered in the static constructor, and a change to any of the three calls
        /// UpdateImage through OnPropertyChanged.
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty;
        public static readonly DependencyProperty ImageWidthProperty;
        public static readonly DependencyProperty ImageHeightProperty;

        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        public double ImageWidth
        {
            get { return (double)GetValue(ImageWidthProperty); }
            set { SetValue(ImageWidthProperty, value); }
        }

        public double ImageHeight
        {
            get { return (double)GetValue(ImageHeightProperty); }
            set { SetValue(ImageHeightProperty, value); }
        }

        /// <summary>
        /// The defaults are a null source and a width and height of 16. Defaults alone raise no
        /// change, so until one of the three is set, the button's Content is left as it is.
        /// </summary>
        static ToolButtonEx()
        {
            ImageSourceProperty
                = DependencyProperty.Register("ImageSource", typeof(ImageSource), typeof(ToolButtonEx), new FrameworkPropertyMetadata((ImageSource)null));

            ImageWidthProperty
                = DependencyProperty.Register("ImageWidth", typeof(double), typeof(ToolButtonEx), new FrameworkPropertyMetadata((double)16));
            ImageHeightProperty
                = DependencyProperty.Register("ImageHeight", typeof(double), typeof(ToolButtonEx), new FrameworkPropertyMetadata((double)16));
        }

        #endregion

        #region fields

        /// <summary>
        /// Image currently used as Content; every image-property change replaces it with a new
        /// instance.
        /// </summary>
        private DisabledImage FImage;

        /// <summary>
        /// Brushes for each visual state. They are read once in the constructor, when the template
        /// and triggers are built, so changing them afterwards does not affect the button.
        /// </summary>
        private SolidColorBrush FNormalBorderBrush = Brushes.Transparent;
        private SolidColorBrush FNormalBackgroundBrush = Brushes.Transparent;

        private SolidColorBrush FMouseOverBorderBrush = Brushes.DodgerBlue;
        private SolidColorBrush FMouseOverBackgroundBrush = Brushes.PaleTurquoise;

        private SolidColorBrush FPressedBorderBrush = Brushes.DodgerBlue;
        private SolidColorBrush FPressedBackgroundBrush = Brushes.SkyBlue;

        private SolidColorBrush FDisabledBorderBrush = Brushes.DarkGray;
        private SolidColorBrush FDisabledBackgroundBrush = Brushes.Gainsboro;

        #endregion

        #region methods

        public ToolButtonEx()
        {
            // 左クリックを押すとボタンが押された色になる
            // 右クリックを押すと青色になる場合がある対応
            {
                // The named Border is the target of every trigger setter, and its starting
                // transparent brushes give the normal look.
                var factoryBorder = new FrameworkElementFactory(typeof(Border));
                factoryBorder.Name = "PART_Border";
                factoryBorder.SetValue(BorderThicknessProperty, new Thickness(1));
                factoryBorder.SetValue(BackgroundProperty, FNormalBackgroundBrush);
                factoryBorder.SetValue(BorderBrushProperty, FNormalBorderBrush);

                // The ContentPresenter is appended after the Border, so it draws above it inside
                // the Grid.
                var factoryPrese = new FrameworkElementFactory(typeof(ContentPresenter));
                var factoryGrid = new FrameworkElementFactory(typeof(Grid));
                factoryGrid.AppendChild(factoryBorder);
                factoryGrid.AppendChild(factoryPrese);

                var template = new ControlTemplate(typeof(ToolButtonEx));
                template.VisualTree = factoryGrid;

                // トリガー設定
                Trigger trigger;

                // Later triggers win on conflict, so when the pointer is over the button and it is
                // pressed, the IsPressed setters below take effect.
                trigger = new Trigger();
                trigger.Property = IsMouseOverProperty;
                trigger.Value = true;
                trigger.Setters.Add(new Setter(BorderBrushProperty, FMouseOverBorderBrush, "PART_Border"));
                trigger.Setters.Add(new Setter(BackgroundProperty, FMouseOverBackgroundBrush, "PART_Border"));
                template.Triggers.Add(trigger);

                trigger = new Trigger();
                trigger.Property = IsPressedProperty;
                trigger.Value = true;
                trigger.Setters.Add(new Setter(BorderBrushProperty, FPressedBorderBrush, "PART_Border"));
                trigger.Setters.Add(new Setter(BackgroundProperty, FPressedBackgroundBrush, "PART_Border"));
                template.Triggers.Add(trigger);

                // Disabled comes last, so it overrides the hover and pressed colours.
                trigger = new Trigger();
                trigger.Property = IsEnabledProperty;
                trigger.Value = false;
                trigger.Setters.Add(new Setter(BorderBrushProperty, FDisabledBorderBrush, "PART_Border"));
                trigger.Setters.Add(new Setter(BackgroundProperty, FDisabledBackgroundBrush, "PART_Border"));
                template.Triggers.Add(trigger);

                var style = new Style(typeof(ToolButtonEx));
                style.Setters.Add(new Setter(WidthProperty, (double)22));
                style.Setters.Add(new Setter(HeightProperty, (double)22));
                style.Setters.Add(new Setter(SnapsToDevicePixelsProperty, true));
                // OverridesDefaultStyle drops the theme style, so this style and template fully
                // define the look. Style is assigned directly on the instance, which replaces any
                // implicit style.
                style.Setters.Add(new Setter(OverridesDefaultStyleProperty, true));
                style.Setters.Add(new Setter(TemplateProperty, template));

                Style = style;
            }
            ToolTipService.SetShowOnDisabled(this, true);
        }

        /// <summary>
        /// Calls base first so normal property handling runs, then rebuilds the image only for the
        /// three image properties; other property changes are ignored here.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (e.Property == ImageSourceProperty || e.Property == ImageWidthProperty || e.Property == ImageHeightProperty)
            {
                UpdateImage();
            }
        }

        /// <summary>
        /// Builds a fresh DisabledImage each time rather than editing the old one, then makes it
        /// the Content, dropping anything placed there earlier. Example: ImageWidth 24 with the
        /// height left at 16 gives a 24x16 box, which the picture fills uniformly while keeping its
        /// aspect ratio.
        /// </summary>
        private void UpdateImage()
        {
            FImage = new DisabledImage();

            FImage.Width = ImageWidth;
            FImage.Height = ImageHeight;
            FImage.Stretch = Stretch.Uniform;
            FImage.Source = ImageSource;
            FImage.VerticalAlignment = VerticalAlignment.Center;
            FImage.HorizontalAlignment = HorizontalAlignment.Center;

            Content = FImage;
        }
        #endregion
    }
    #endregion

    #region ToolToggleButtonEx

    /// <summary>
    /// ツールバー用ボタン
    /// </summary>
    internal class ToolToggleButtonEx : ToggleButton
    {
        #region DependencyProperty

        /// <summary>
        /// The same three image properties as ToolButtonEx, registered separately for this type
        /// with the same defaults.
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty;
        public static readonly DependencyProperty ImageWidthProperty;
        public static readonly DependencyProperty ImageHeightProperty;

        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        public double ImageWidth
        {
            get { return (double)GetValue(ImageWidthProperty); }
            set { SetValue(ImageWidthProperty, value); }
        }

        public double ImageHeight
        {
            get { return (double)GetValue(ImageHeightProperty); }
            set { SetValue(ImageHeightProperty, value); }
        }

        static ToolToggleButtonEx()
        {
            ImageSourceProperty
                = DependencyProperty.Register("ImageSource", typeof(ImageSource), typeof(ToolToggleButtonEx), new FrameworkPropertyMetadata((ImageSource)null));

            ImageWidthProperty
                = DependencyProperty.Register("ImageWidth", typeof(double), typeof(ToolToggleButtonEx), new FrameworkPropertyMetadata((double)16));
            ImageHeightProperty
                = DependencyProperty.Register("ImageHeight", typeof(double), typeof(ToolToggleButtonEx), new FrameworkPropertyMetadata((double)16));
        }

        #endregion

        #region fields

        private DisabledImage FImage;

        private SolidColorBrush FNormalBorderBrush = Brushes.Transparent;
        private SolidColorBrush FNormalBackgroundBrush = Brushes.Transparent;

        private SolidColorBrush FMouseOverBorderBrush = Brushes.DodgerBlue;
        private SolidColorBrush FMouseOverBackgroundBrush = Brushes.PaleTurquoise;

        private SolidColorBrush FPressedBorderBrush = Brushes.DodgerBlue;
        private SolidColorBrush FPressedBackgroundBrush = Brushes.SkyBlue;

        /// <summary>
        /// Checked colours take the place of the disabled colours used by ToolButtonEx. This button
        /// has no disabled trigger, so when disabled it keeps its other colours and only the image
        /// greys out.
        /// </summary>
        private SolidColorBrush FCheckedBorderBrush = Brushes.Orange;
        private SolidColorBrush FCheckedBackgroundBrush = Brushes.Wheat;

        #endregion

        #region methods

        public ToolToggleButtonEx()
        {
            {
                var factoryBorder = new FrameworkElementFactory(typeof(Border));
                factoryBorder.Name = "PART_Border";
                factoryBorder.SetValue(BorderThicknessProperty, new Thickness(1));
                factoryBorder.SetValue(BackgroundProperty, FNormalBackgroundBrush);
                factoryBorder.SetValue(BorderBrushProperty, FNormalBorderBrush);

                var factoryPrese = new FrameworkElementFactory(typeof(ContentPresenter));
                var factoryGrid = new FrameworkElementFactory(typeof(Grid));
                factoryGrid.AppendChild(factoryBorder);
                factoryGrid.AppendChild(factoryPrese);

                var template = new ControlTemplate(typeof(ToolToggleButtonEx));
                template.VisualTree = factoryGrid;

                // トリガー設定
                Trigger trigger;

                trigger = new Trigger();
                trigger.Property = IsMouseOverProperty;
                trigger.Value = true;
                trigger.Setters.Add(new Setter(BorderBrushProperty, FMouseOverBorderBrush, "PART_Border"));
                trigger.Setters.Add(new Setter(BackgroundProperty, FMouseOverBackgroundBrush, "PART_Border"));
                template.Triggers.Add(trigger);

                trigger = new Trigger();
                trigger.Property = IsPressedProperty;
                trigger.Value = true;
                trigger.Setters.Add(new Setter(BorderBrushProperty, FPressedBorderBrush, "PART_Border"));
                trigger.Setters.Add(new Setter(BackgroundProperty, FPressedBackgroundBrush, "PART_Border"));
                template.Triggers.Add(trigger);

                // Checked comes last, so a checked button keeps its orange look even while hovered
                // or pressed.
                trigger = new Trigger();
                trigger.Property = IsCheckedProperty;
                trigger.Value = true;
                trigger.Setters.Add(new Setter(BorderBrushProperty, FCheckedBorderBrush, "PART_Border"));
                trigger.Setters.Add(new Setter(BackgroundProperty, FCheckedBackgroundBrush, "PART_Border"));
                template.Triggers.Add(trigger);

                var style = new Style(typeof(ToolToggleButtonEx));
                style.Setters.Add(new Setter(WidthProperty, (double)22));
                style.Setters.Add(new Setter(HeightProperty, (double)22));
                style.Setters.Add(new Setter(SnapsToDevicePixelsProperty, true));
                style.Setters.Add(new Setter(OverridesDefaultStyleProperty, true));
                style.Setters.Add(new Setter(TemplateProperty, template));

                Style = style;
            }
            ToolTipService.SetShowOnDisabled(this, true);
        }

        /// <summary>
        /// The same rebuild rule as ToolButtonEx: only the three image properties produce a new
        /// image.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (e.Property == ImageSourceProperty || e.Property == ImageWidthProperty || e.Property == ImageHeightProperty)
            {
                UpdateImage();
            }
        }

        /// <summary>
        /// Replaces Content with a new DisabledImage sized by ImageWidth and ImageHeight, as in
        /// ToolButtonEx.
        /// </summary>
        private void UpdateImage()
        {
            FImage = new DisabledImage();

            FImage.Width = ImageWidth;
            FImage.Height = ImageHeight;
            FImage.Stretch = Stretch.Uniform;
            FImage.Source = ImageSource;
            FImage.VerticalAlignment = VerticalAlignment.Center;
            FImage.HorizontalAlignment = HorizontalAlignment.Center;

            Content = FImage;
        }
        #endregion
    }
    #endregion

    #region DisabledImage

    /// <summary>
    /// 無効時のアイコン 
    /// </summary>
    internal class DisabledImage : Image
    {
        /// <summary>
        /// Overrides the IsEnabled metadata for this type only, keeping the default of true and
        /// adding a change callback. The effective value follows the enclosing button, so disabling
        /// the button greys the icon.
        /// </summary>
        static DisabledImage()
        {
            IsEnabledProperty.OverrideMetadata(typeof(DisabledImage), new FrameworkPropertyMetadata(true, OnIsEnabledPropertyChanged));
        }

        #region methods

        /// <summary>
        /// Does nothing for an image without a Source, so an image that receives its Source after
        /// being disabled stays in colour.
        /// </summary>
        private static void OnIsEnabledPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var image = obj as DisabledImage;
            if (image == null || image.Source == null)
            {
                return;
            }

            var isEnabled = Convert.ToBoolean(args.NewValue);
            if (!isEnabled)
            {
                // A clone of the original is converted into a 32-bit float grayscale bitmap for
                // display. The same clone also becomes the opacity mask, so transparent areas of
                // the icon stay transparent. The cast requires a BitmapSource, and any other kind
                // of source throws InvalidCastException here.
                var source = image.Source.Clone();
                image.Source = new FormatConvertedBitmap((BitmapSource)source, PixelFormats.Gray32Float, null, 0);
                image.OpacityMask = new ImageBrush(source);
            }
            else
            {
                // Expects Source to be the FormatConvertedBitmap made by the disabled branch.
                // Unwrapping it restores the original clone, and clearing the mask ends the grey
                // look.
                image.Source = ((FormatConvertedBitmap)image.Source).Source;
                image.OpacityMask = null;
            }
        }

        #endregion
    }
    #endregion
}
