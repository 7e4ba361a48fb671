/*
 * Provides two XAML helpers: a Freezable that carries a single Visibility dependency property, and
 * a markup extension that turns a string path from the bound data into a frozen BitmapImage.
 * ProvideValue builds a one-way Binding from the extension's settings and pairs it with one shared
 * converter. The decode and cache settings are packed into a converter parameter for each binding,
 * and the converter reads them back by type as each value arrives. Inside a Setter the Binding
 * object itself is returned; elsewhere the binding is applied to the target.
 */
namespace SolveTra
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    public class BindingProxy : Freezable
    {
        /// <summary>
        /// Defaults to Visible, so a proxy that nobody has set hides nothing bound to it.
        /// </summary>
        public static readonly DependencyProperty VisibilityProperty =
        DependencyProperty.Register(nameof(Visibility), typeof(Visibility), typeof(BindingProxy), new PropertyMetadata(Visibility.Visible));
        public Visibility Visibility
        {
            get => (Visibility)GetValue(VisibilityProperty);
            set => SetValue(VisibilityProperty, value);
        }
        /// <summary>
        /// Freezable requires this factory to create instances of the derived type, for example
        /// when it is cloned.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new BindingProxy();
        }
    }

    public class ImageBindingExtension : MarkupExtension
    {
        public PropertyPath Path { get; set; }

        [DefaultValue(BitmapCacheOption.Default)]
        public BitmapCacheOption CacheOption { get; set; } = BitmapCacheOption.OnLoad;
        [DefaultValue(BitmapCreateOptions.None)]
        public BitmapCreateOptions CreateOptions { get; set; } = BitmapCreateOptions.DelayCreation;
        public object? Source { get; set; }

        [DefaultValue(null)]
        public RelativeSource? RelativeSource { get; set; }
        [DefaultValue(null)]
        public string? ElementName { get; set; }
        [DefaultValue(false)]
        public bool IsAsync { get; set; }
        /// <summary>
        /// When set, the bitmap is decoded at this pixel width, and BitmapImage scales the height
        /// to keep the aspect ratio; null keeps the natural size.
        /// </summary>
        public int? DecodePixelWidth { get; set; }

        /// <summary>
        /// One converter instance serves every binding, and settings for each binding travel in
        /// ConverterParameter, so the converter holds no state of its own.
        /// </summary>
        private static readonly ImageSourceConverter imageSourceConverter = new();
        /// <summary>
        /// Allows the path to be given as the first positional argument in XAML.
        /// </summary>
        public ImageBindingExtension(string path)
        {
            Path = new PropertyPath(path);
        }
        public ImageBindingExtension()
        {
        }

        private class ImageSourceConverterParameters
        {
            public int? DecodePixelWidth { get; set; }
            public BitmapCacheOption CacheOption { get; set; }
            public BitmapCreateOptions CreateOptions { get; set; }
        }

        private class ImageSourceConverter : IValueConverter
        {
            public object? Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // Only strings become images; any other value, including null, yields null, so the
                // target shows no image.
                if (value is string imagePath)
                {
                    if (string.IsNullOrWhiteSpace(imagePath)) return null;
                    // A path that makes the Uri constructor or EndInit throw yields null instead
                    // of an exception from the binding.
                    try
                    {
                        var bitmap = new BitmapImage();
                        bitmap.BeginInit();
                        bitmap.UriSource = new Uri(imagePath, UriKind.RelativeOrAbsolute);
                        // Without the expected parameter object, the BitmapImage keeps its own
                        // defaults.
                        if (parameter is ImageSourceConverterParameters parameters)
                        {
                            bitmap.CacheOption = parameters.CacheOption;
                            bitmap.CreateOptions = parameters.CreateOptions;
                            if (parameters.DecodePixelWidth.HasValue)
                            {
                                bitmap.DecodePixelWidth = parameters.DecodePixelWidth.Value;
                            }
                        }
                        bitmap.EndInit();
                        // Freezing makes the bitmap read-only and accessible from any thread.
                        bitmap.Freeze();
                        return bitmap;
                    }
                    catch
                    {
                        return null;
                    }
                }
                return null;
            }

            /// <summary>
            /// The binding is OneWay, so nothing is written back to the source.
            /// </summary>
            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                return Binding.DoNothing;
            }
        }

        /// <summary>
        /// A new parameter object is made on each call and holds the property values of this
        /// moment, so later changes to the extension do not reach bindings already built.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var targetProvider = serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
            var binding = new Binding
            {
                Path = Path,
                Converter = imageSourceConverter,
                ConverterParameter = new ImageSourceConverterParameters
                {
                    DecodePixelWidth = DecodePixelWidth,
                    CacheOption = CacheOption,
                    CreateOptions = CreateOptions
                },
                Mode = BindingMode.OneWay,
                IsAsync = IsAsync
            };

            // Source, RelativeSource and ElementName are copied only when given; with none of
            // them, the binding resolves Path against the target's DataContext.
            if (RelativeSource != null)
            {
                binding.RelativeSource = RelativeSource;
            }

            if (ElementName != null)
            {
                binding.ElementName = ElementName;
            }

            if (Source != null)
            {
                binding.Source = Source;
            }

            // 针对Binding的Setter单独处理
            if (targetProvider.TargetObject is Setter)
            {
                // A Setter's Value takes the Binding object itself, and WPF applies it when the
                // style or trigger is used.
                return binding;
            }

            // 针对普通控件的标签赋值
            return binding.ProvideValue(serviceProvider);
        }

    }

}
