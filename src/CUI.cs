/*
 * Extends WPF controls through attached properties, and adds static helpers for UI-thread
 * dispatch, modal message boxes, loading and caching XAML, reading resources, and switching
 * languages. Most attached properties only store a value. A few have change callbacks that act on
 * the element: adding a cursor adorner, running show and hide storyboards, fading text, syncing a
 * PasswordBox, filtering TextBox input, mirroring a TreeView selection, and pushing values into
 * WindowChrome or RichTextBox. Every message-box overload ends in the owner overload, which moves
 * to the UI thread, builds the window and control through replaceable factories, shows them
 * modally and returns the control's result. The page and XAML caches are process-wide concurrent
 * dictionaries. Entries leave them only through the explicit Remove and Clear methods.
 */
using SolveTra.Controls;
using SolveTra.MessageBox;
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Shell;

namespace SolveTra
{
    /// <summary>
    /// Static-only holder that registers attached properties with CUI as the owner. It has no
    /// instance state, so the caches, factories and message-box settings below are shared by the
    /// whole application.
    /// </summary>
    public class CUI
    {
        /// <summary>
        /// 前缀图标
        /// </summary>
        public static readonly DependencyProperty PrefixContentProperty = DependencyProperty.RegisterAttached("PrefixContent", typeof(object), typeof(CUI), new PropertyMetadata(null));
        /// <summary>
        /// PrefixContent defaults to null and has no change callback, so a value takes effect only
        /// where code or a binding reads it back; the same holds for SuffixContent below.
        /// </summary>
        public static object GetPrefixContent(DependencyObject obj)
        {
            return obj.GetValue(PrefixContentProperty);
        }
        public static void SetPrefixContent(DependencyObject obj, object value)
        {
            obj.SetValue(PrefixContentProperty, value);
        }

        /// <summary>
        /// 后缀图标
        /// </summary>
        public static readonly DependencyProperty SuffixContentProperty = DependencyProperty.RegisterAttached("SuffixContent", typeof(object), typeof(CUI), new PropertyMetadata(null));
        public static object GetSuffixContent(DependencyObject obj)
        {
            return obj.GetValue(SuffixContentProperty);
        }
        public static void SetSuffixContent(DependencyObject obj, object value)
        {
            obj.SetValue(SuffixContentProperty, value);
        }
        /// <summary>
        /// 圆角半径(包括Thumb角落)
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.RegisterAttached("CornerRadius", typeof(CornerRadius), typeof(CUI), new PropertyMetadata(new CornerRadius(0)));
        /// <summary>
        /// CornerRadius defaults to a uniform radius of 0 and has no change callback.
        /// </summary>
        public static CornerRadius GetCornerRadius(DependencyObject obj)
        {
            return (CornerRadius)obj.GetValue(CornerRadiusProperty);
        }
        public static void SetCornerRadius(DependencyObject obj, CornerRadius value)
        {
            obj.SetValue(CornerRadiusProperty, value);
        }

        /// <summary>
        /// 开关状态切换
        /// </summary>
        public static readonly DependencyProperty CheckedContentProperty = DependencyProperty.RegisterAttached("CheckedContent", typeof(object), typeof(CUI), new PropertyMetadata(null));
        /// <summary>
        /// The accessors are typed to ToggleButton, so XAML can set CheckedContent only on
        /// ToggleButton and derived types, even though the registration itself accepts any
        /// DependencyObject.
        /// </summary>
        public static object GetCheckedContent(System.Windows.Controls.Primitives.ToggleButton obj)
        {
            return obj.GetValue(CheckedContentProperty);
        }
        public static void SetCheckedContent(System.Windows.Controls.Primitives.ToggleButton obj, object value)
        {
            obj.SetValue(CheckedContentProperty, value);
        }
        public static readonly DependencyProperty UncheckedContentProperty = DependencyProperty.RegisterAttached("UncheckedContent", typeof(object), typeof(CUI), new PropertyMetadata(null));
        /// <summary>
        /// UncheckedContent mirrors CheckedContent: ToggleButton-only accessors, a null default and
        /// no callback.
        /// </summary>
        public static object GetUncheckedContent(System.Windows.Controls.Primitives.ToggleButton obj)
        {
            return obj.GetValue(UncheckedContentProperty);
        }
        public static void SetUncheckedContent(System.Windows.Controls.Primitives.ToggleButton obj, object value)
        {
            obj.SetValue(UncheckedContentProperty, value);
        }

        /// <summary>
        /// 禁用状态下鼠标跟随
        /// </summary>
        public static readonly DependencyProperty DisabledCursorProperty =
            DependencyProperty.RegisterAttached("DisabledCursor", typeof(Cursor), typeof(CUI),
                new PropertyMetadata(null, (d, e) =>
                {
                    // The callback acts only on a FrameworkElement; on any other DependencyObject
                    // the value is stored and nothing else happens.
                    if (d is FrameworkElement element)
                    {
                        // An element that is already loaded gets the adorner at once: an existing
                        // DisabledCursorAdorner is given the new cursor, otherwise a new adorner
                        // is added. An element that is not yet loaded is handled by the Loaded
                        // handler below.
                        if (element.IsLoaded)
                        {
                            if (Ex.Adorners.AdornerHelper.TryGetAdorner(element, out Ex.Adorners.DisabledCursorAdorner cursorAdorner))
                            {
                                // When the property is cleared, e.NewValue as Cursor is null, and
                                // that null is passed to the adorner as is.
                                cursorAdorner.SetDisaabledCursor(e.NewValue as Cursor);
                            }
                            else
                            {
                                Ex.Adorners.AdornerHelper.TryAddAdorner(element, new Ex.Adorners.DisabledCursorAdorner(element));
                            }
                        }
                        // The Loaded subscription is made on every change, loaded or not, so an
                        // adorner is also added at the element's next Loaded event.
                        element.Loaded += DisabledCursorControl_Loaded;
                    }
                }));

        /// <summary>
        /// The accessors are typed to FrameworkElement because the callback needs Loaded, IsLoaded
        /// and an adorner layer.
        /// </summary>
        public static Cursor GetDisabledCursor(FrameworkElement obj)
        {
            return (Cursor)obj.GetValue(DisabledCursorProperty);
        }
        public static void SetDisabledCursor(FrameworkElement obj, Cursor value)
        {
            obj.SetValue(DisabledCursorProperty, value);
        }
        /// <summary>
        /// Runs on the element's Loaded event: it records the adorner layer, adds a
        /// DisabledCursorAdorner, and then removes this handler from Loaded.
        /// </summary>
        private static void DisabledCursorControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement element)
            {
                // Tag is overwritten with the element's AdornerLayer. This is null when no adorner
                // layer exists above the element.
                element.Tag = AdornerLayer.GetAdornerLayer(element);
                Ex.Adorners.AdornerHelper.TryAddAdorner(element, new Ex.Adorners.DisabledCursorAdorner(element));
                element.Loaded -= DisabledCursorControl_Loaded;
            }
        }

        /// <summary>
        /// 控制动画的Visibility
        /// </summary>
        public static readonly DependencyProperty AnimationVisibilityProperty
            = DependencyProperty.RegisterAttached("AnimationVisibility", typeof(Visibility), typeof(CUI), new PropertyMetadata(Visibility.Visible, OnAnimationVisibilityChanged));
        /// <summary>
        /// AnimationVisibility defaults to Visible. The element's real Visibility is driven from
        /// the change callback, so set this property, not Visibility, when the show and hide
        /// storyboards should run.
        /// </summary>
        public static Visibility GetAnimationVisibility(FrameworkElement obj)
        {
            return (Visibility)obj.GetValue(AnimationVisibilityProperty);
        }
        public static void SetAnimationVisibility(FrameworkElement obj, Visibility value)
        {
            obj.SetValue(AnimationVisibilityProperty, value);
        }
        /// <summary>
        /// Applies a requested visibility, animated where possible. Showing sets Visibility first
        /// and then plays VisibleStoryboard. Hiding plays CollapsedStoryboard first and applies
        /// Hidden or Collapsed only when it completes. With no storyboard set, the value is applied
        /// at once.
        /// </summary>
        private static void OnAnimationVisibilityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = d as FrameworkElement;
            var visible = (Visibility)e.NewValue;
            if (visible == Visibility.Visible)
            {
                // Visibility must be Visible before the storyboard starts; an element that is
                // still hidden would animate without being rendered.
                element.Visibility = visible;
                var storyboard = GetVisibleStoryboard(element);
                if (storyboard != null)
                {
                    // Begin(element) resolves the storyboard's target names and properties against
                    // this element.
                    storyboard.Begin(element);
                }
            }
            else
            {
                var storyboard = GetCollapsedStoryboard(element);
                if (storyboard != null)
                {
                    // The handler variable is declared before it is assigned so the lambda can
                    // refer to itself and unsubscribe. This keeps stale handlers off the
                    // storyboard when it is reused for a later hide.
                    EventHandler completed = null;
                    completed = (sender, ea) =>
                    {
                        // This captures the value from this change, either Hidden or Collapsed. It
                        // is applied only while it is still the value asked for, so a later change
                        // made before the storyboard completes is kept.
                        if (GetAnimationVisibility(element) == visible)
                            element.Visibility = visible;
                        storyboard.Completed -= completed;
                    };
                    storyboard.Completed += completed;

                    // Example: with a 300 ms fade-out storyboard, setting Hidden keeps the element
                    // rendered for those 300 ms while it fades, and then sets Visibility to
                    // Hidden.
                    storyboard.Begin(element);
                }
                else
                {
                    // No hide storyboard is set, so the element hides immediately.
                    element.Visibility = visible;
                }
            }
        }
        /// <summary>
        /// VisibleStoryboard is the show animation. With the default null, the element appears with
        /// no animation.
        /// </summary>
        public static readonly DependencyProperty VisibleStoryboardProperty
            = DependencyProperty.RegisterAttached("VisibleStoryboard", typeof(Storyboard), typeof(CUI), new PropertyMetadata(null));
        public static Storyboard GetVisibleStoryboard(FrameworkElement obj)
        {
            return (Storyboard)obj.GetValue(VisibleStoryboardProperty);
        }
        public static void SetVisibleStoryboard(FrameworkElement obj, Storyboard value)
        {
            obj.SetValue(VisibleStoryboardProperty, value);
        }
        /// <summary>
        /// CollapsedStoryboard is read only when AnimationVisibility changes to Hidden or
        /// Collapsed, so it must be set before that change to take effect.
        /// </summary>
        public static readonly DependencyProperty CollapsedStoryboardProperty
            = DependencyProperty.RegisterAttached("CollapsedStoryboard", typeof(Storyboard), typeof(CUI), new PropertyMetadata(null));
        public static Storyboard GetCollapsedStoryboard(FrameworkElement obj)
        {
            return (Storyboard)obj.GetValue(CollapsedStoryboardProperty);
        }
        public static void SetCollapsedStoryboard(FrameworkElement obj, Storyboard value)
        {
            obj.SetValue(CollapsedStoryboardProperty, value);
        }

        /// <summary>
        /// 水印
        /// </summary>
        public static readonly DependencyProperty WaterMarkProperty =
            DependencyProperty.RegisterAttached("WaterMark", typeof(string), typeof(CUI), new PropertyMetadata(null));

        /// <summary>
        /// WaterMark holds the watermark text for any DependencyObject, default null;
        /// WaterMarkBrush below holds its brush. Neither has a callback.
        /// </summary>
        public static string GetWaterMark(DependencyObject obj)
        {
            return (string)obj.GetValue(WaterMarkProperty);
        }
        public static void SetWaterMark(DependencyObject obj, string value)
        {
            obj.SetValue(WaterMarkProperty, value);
        }
        public static readonly DependencyProperty WaterMarkBrushProperty =
           DependencyProperty.RegisterAttached("WaterMarkBrush", typeof(Brush), typeof(CUI), new PropertyMetadata(null));

        public static Brush GetWaterMarkBrush(DependencyObject obj)
        {
            return (Brush)obj.GetValue(WaterMarkBrushProperty);
        }
        public static void SetWaterMarkBrush(DependencyObject obj, Brush value)
        {
            obj.SetValue(WaterMarkBrushProperty, value);
        }

        /// <summary>
        /// 图片
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty =
                    DependencyProperty.RegisterAttached("ImageSource", typeof(ImageSource), typeof(CUI), new PropertyMetadata(null));
        /// <summary>
        /// ImageSource and CheckedImageSource below are plain image slots, both null by default.
        /// </summary>
        public static ImageSource GetImageSource(DependencyObject obj)
        {
            return (ImageSource)obj.GetValue(ImageSourceProperty);
        }
        public static void SetImageSource(DependencyObject obj, ImageSource value)
        {
            obj.SetValue(ImageSourceProperty, value);
        }

        public static readonly DependencyProperty CheckedImageSourceProperty =
                    DependencyProperty.RegisterAttached("CheckedImageSource", typeof(ImageSource), typeof(CUI), new PropertyMetadata(null));
        public static ImageSource GetCheckedImageSource(DependencyObject obj)
        {
            return (ImageSource)obj.GetValue(CheckedImageSourceProperty);
        }
        public static void SetCheckedImageSource(DependencyObject obj, ImageSource value)
        {
            obj.SetValue(CheckedImageSourceProperty, value);
        }

        /// <summary>
        /// 克隆控件显示
        /// </summary>
        public static readonly DependencyProperty PopupContentProperty =
            DependencyProperty.RegisterAttached("PopupContent", typeof(UIElement), typeof(CUI), new PropertyMetadata(null));

        /// <summary>
        /// PopupContent is typed UIElement and has no callback; ShowPopupContent below holds the
        /// matching on/off flag.
        /// </summary>
        public static UIElement GetPopupContent(DependencyObject obj)
        {
            return (UIElement)obj.GetValue(PopupContentProperty);
        }

        public static void SetPopupContent(DependencyObject obj, UIElement value)
        {
            obj.SetValue(PopupContentProperty, value);
        }

        /// <summary>
        /// 显示克隆的元素
        /// </summary>
        public static readonly DependencyProperty ShowPopupContentProperty =
            DependencyProperty.RegisterAttached("ShowPopupContent", typeof(bool), typeof(CUI), new FrameworkPropertyMetadata(false) { BindsTwoWayByDefault = true });

        /// <summary>
        /// ShowPopupContent defaults to false and binds two-way by default, so a binding writes
        /// back to its source whenever the element changes the value, without Mode=TwoWay in XAML.
        /// </summary>
        public static bool GetShowPopupContent(DependencyObject obj)
        {
            return (bool)obj.GetValue(ShowPopupContentProperty);
        }

        public static void SetShowPopupContent(DependencyObject obj, bool value)
        {
            obj.SetValue(ShowPopupContentProperty, value);
        }

        /// <summary>
        /// 列表框项目高度
        /// </summary>
        public static readonly DependencyProperty ItemHeightProperty =
            DependencyProperty.RegisterAttached("ItemHeight", typeof(double), typeof(CUI), new PropertyMetadata(0d));

        /// <summary>
        /// ItemHeight defaults to 0 and has no callback.
        /// </summary>
        public static double GetItemHeight(DependencyObject obj)
        {
            return (double)obj.GetValue(ItemHeightProperty);
        }

        public static void SetItemHeight(DependencyObject obj, double value)
        {
            obj.SetValue(ItemHeightProperty, value);
        }

        /// <summary>
        /// 组合框箭头的宽度
        /// </summary>
        public static readonly DependencyProperty ComboBoxArrowWidthProperty =
            DependencyProperty.RegisterAttached("ComboBoxArrowWidth", typeof(double), typeof(CUI), new PropertyMetadata(20d));
        /// <summary>
        /// ComboBoxArrowWidth defaults to 20.
        /// </summary>
        public static double GetComboBoxArrowWidth(DependencyObject obj)
        {
            return (double)obj.GetValue(ComboBoxArrowWidthProperty);
        }

        public static void SetComboBoxArrowWidth(DependencyObject obj, double value)
        {
            obj.SetValue(ComboBoxArrowWidthProperty, value);
        }

        /// <summary>
        /// 展开/收起切换按钮样式
        /// </summary>
        public static readonly DependencyProperty ExpandCollapseToggleStyleProperty =
            DependencyProperty.RegisterAttached("ExpandCollapseToggleStyle", typeof(Style), typeof(CUI), new PropertyMetadata(null));
        /// <summary>
        /// ExpandCollapseToggleStyle defaults to null, so nothing is applied unless a style is set.
        /// </summary>
        public static Style GetExpandCollapseToggleStyle(DependencyObject obj)
        {
            return (Style)obj.GetValue(ExpandCollapseToggleStyleProperty);
        }

        public static void SetExpandCollapseToggleStyle(DependencyObject obj, Style value)
        {
            obj.SetValue(ExpandCollapseToggleStyleProperty, value);
        }

        /// <summary>
        /// 展开/收起切换按钮宽度(图标按钮高度为32)
        /// </summary>
        public static readonly DependencyProperty ExpandCollapseToggleWidthProperty =
            DependencyProperty.RegisterAttached("ExpandCollapseToggleWidth", typeof(double), typeof(CUI), new PropertyMetadata(32d));

        /// <summary>
        /// ExpandCollapseToggleWidth defaults to 32.
        /// </summary>
        public static double GetExpandCollapseToggleWidth(DependencyObject obj)
        {
            return (double)obj.GetValue(ExpandCollapseToggleWidthProperty);
        }

        public static void SetExpandCollapseToggleWidth(DependencyObject obj, double value)
        {
            obj.SetValue(ExpandCollapseToggleWidthProperty, value);
        }


        /// <summary>
        /// 下划线的高度
        /// </summary>
        public static readonly DependencyProperty UnderLineHeightProperty =
            DependencyProperty.RegisterAttached("UnderLineHeight", typeof(double), typeof(CUI), new PropertyMetadata(4d));

        /// <summary>
        /// UnderLineHeight defaults to 4; the underline brush defaults to null and the width scale
        /// to 1.
        /// </summary>
        public static double GetUnderLineHeight(DependencyObject obj)
        {
            return (double)obj.GetValue(UnderLineHeightProperty);
        }

        public static void SetUnderLineHeight(DependencyObject obj, double value)
        {
            obj.SetValue(UnderLineHeightProperty, value);
        }
        /// <summary>
        /// 下划线的画刷
        /// </summary>
        public static readonly DependencyProperty UnderLineBrushProperty =
            DependencyProperty.RegisterAttached("UnderLineBrush", typeof(Brush), typeof(CUI), new PropertyMetadata(null));

        public static Brush GetUnderLineBrush(DependencyObject obj)
        {
            return (Brush)obj.GetValue(UnderLineBrushProperty);
        }

        public static void SetUnderLineBrush(DependencyObject obj, Brush value)
        {
            obj.SetValue(UnderLineBrushProperty, value);
        }

        /// <summary>
        /// 下划线的宽度的比例
        /// </summary>
        public static readonly DependencyProperty UnderLineWidthScaleProperty =
            DependencyProperty.RegisterAttached("UnderLineWidthScale", typeof(double), typeof(CUI), new PropertyMetadata(1d));

        public static double GetUnderLineWidthScale(DependencyObject obj)
        {
            return (double)obj.GetValue(UnderLineWidthScaleProperty);
        }
        public static void SetUnderLineWidthScale(DependencyObject obj, double value)
        {
            obj.SetValue(UnderLineWidthScaleProperty, value);
        }


        /// <summary>
        /// 侧边栏线条的宽度
        /// </summary>
        public static readonly DependencyProperty SidebarLineWidthProperty =
            DependencyProperty.RegisterAttached("SidebarLineWidth", typeof(double), typeof(CUI), new PropertyMetadata(4d));

        /// <summary>
        /// SidebarLineWidth, SidebarLineBrush and SidebarLineWidthScale mirror the underline trio,
        /// with the same defaults of 4, null and 1.
        /// </summary>
        public static double GetSidebarLineWidth(DependencyObject obj)
        {
            return (double)obj.GetValue(SidebarLineWidthProperty);
        }
        public static void SetSidebarLineWidth(DependencyObject obj, double value)
        {
            obj.SetValue(SidebarLineWidthProperty, value);
        }
        /// <summary>
        /// 侧边栏线条的画刷
        /// </summary>
        public static readonly DependencyProperty SidebarLineBrushProperty =
            DependencyProperty.RegisterAttached("SidebarLineBrush", typeof(Brush), typeof(CUI), new PropertyMetadata(null));

        public static Brush GetSidebarLineBrush(DependencyObject obj)
        {
            return (Brush)obj.GetValue(SidebarLineBrushProperty);
        }
        public static void SetSidebarLineBrush(DependencyObject obj, Brush value)
        {
            obj.SetValue(SidebarLineBrushProperty, value);
        }
        /// <summary>
        /// 侧边栏线条的宽度的比例
        /// </summary>
        public static readonly DependencyProperty SidebarLineWidthScaleProperty =
            DependencyProperty.RegisterAttached("SidebarLineWidthScale", typeof(double), typeof(CUI), new PropertyMetadata(1d));

        public static double GetSidebarLineWidthScale(DependencyObject obj)
        {
            return (double)obj.GetValue(SidebarLineWidthScaleProperty);
        }
        public static void SetSidebarLineWidthScale(DependencyObject obj, double value)
        {
            obj.SetValue(SidebarLineWidthScaleProperty, value);
        }

        /// <summary>
        /// 勾选画刷
        /// </summary>
        public static readonly DependencyProperty CheckedBrushProperty =
            DependencyProperty.RegisterAttached("CheckedBrush", typeof(Brush), typeof(CUI), new PropertyMetadata(null));

        /// <summary>
        /// CheckedBrush defaults to null and has no callback.
        /// </summary>
        public static Brush GetCheckedBrush(DependencyObject obj)
        {
            return (Brush)obj.GetValue(CheckedBrushProperty);
        }
        public static void SetCheckedBrush(DependencyObject obj, Brush value)
        {
            obj.SetValue(CheckedBrushProperty, value);
        }

        /// <summary>
        /// Needs no element: it reads the default value that
        /// DesignerProperties.IsInDesignModeProperty has in its metadata for DependencyObject, not
        /// a value set on a particular object.
        /// </summary>
        public static bool IsInDesignMode
        {
            get
            {
                return (bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue;
            }
        }

        /// <summary>
        /// 元素在标题栏中是否响应鼠标
        /// </summary>
        public static readonly DependencyProperty IsHitTestVisibleInCaptionProperty =
            DependencyProperty.RegisterAttached("IsHitTestVisibleInCaption", typeof(bool), typeof(CUI), new PropertyMetadata(false, (d, e) =>
            {
                // Every change is forwarded to WindowChrome.IsHitTestVisibleInChrome. The callback
                // runs only on a change, so the default false is never copied, and later direct
                // changes to the WindowChrome property are not reflected back here.
                d.SetValue(WindowChrome.IsHitTestVisibleInChromeProperty, e.NewValue);
            }));
        public static bool GetIsHitTestVisibleInCaption(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsHitTestVisibleInCaptionProperty);
        }
        public static void SetIsHitTestVisibleInCaption(DependencyObject obj, bool value)
        {
            obj.SetValue(IsHitTestVisibleInCaptionProperty, value);
        }


        /// <summary>
        /// 指示DropShadow下原始效果颜色
        /// </summary>
        public static readonly DependencyProperty EffectColorProperty =
            DependencyProperty.RegisterAttached("EffectColor", typeof(Color), typeof(CUI), new PropertyMetadata(Colors.Transparent));

        /// <summary>
        /// EffectColor defaults to Colors.Transparent and has no callback.
        /// </summary>
        public static Color GetEffectColor(DependencyObject obj)
        {
            return (Color)obj.GetValue(EffectColorProperty);
        }
        public static void SetEffectColor(DependencyObject obj, Color value)
        {
            obj.SetValue(EffectColorProperty, value);
        }

        /// <summary>
        /// 同步调用UI线程方式
        /// </summary>
        public static void CheckInvokeOnUI(Action action)
        {
            // A null action is a no-op rather than an error.
            if (action == null)
                return;
            // Uses the application's dispatcher, so Application.Current must exist. From another
            // thread, Invoke blocks the caller until the action has run on the UI thread, and
            // exceptions thrown by the action reach the caller.
            var dispatcher = Application.Current.Dispatcher;
            // On the UI thread the action runs inline instead of going through the dispatcher
            // queue.
            if (dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                dispatcher.Invoke(action);
            }
        }
        /// <summary>
        /// Same routing, but it returns the function's value. A null function gives default(T), for
        /// example 0 for int or null for a reference type.
        /// </summary>
        public static T CheckInvokeOnUI<T>(Func<T> action)
        {
            if (action == null)
            {
                return default;
            }
            var dispatcher = Application.Current.Dispatcher;
            if (dispatcher.CheckAccess())
            {
                return action();
            }
            else
            {
                return dispatcher.Invoke(action);
            }
        }
        /// <summary>
        /// 异步调用UI线程方式
        /// </summary>
        public static async Task CheckInvokeOnUIAsync(Action action)
        {
            if (action == null)
            {
                return;
            }
            // Async form: on the UI thread the action runs synchronously before the returned task
            // completes. On other threads it is queued with InvokeAsync and awaited, so the
            // calling thread is not blocked.
            var dispatcher = Application.Current.Dispatcher;
            if (dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                await dispatcher.InvokeAsync(action);
            }
        }
        /// <summary>
        /// Async form with a result. A null function completes with default(T); otherwise the value
        /// comes either from an inline call or from the awaited dispatcher operation.
        /// </summary>
        public static async Task<T> CheckInvokeOnUIAsync<T>(Func<T> action)
        {
            if (action == null)
            {
                return default;
            }
            var dispatcher = Application.Current.Dispatcher;
            if (dispatcher.CheckAccess())
            {
                return action();
            }
            else
            {
                return await dispatcher.InvokeAsync(action);
            }
        }


        /// <summary>
        /// 淡入动画文本
        /// </summary>
        public static readonly DependencyProperty FadeTextProperty =
            DependencyProperty.RegisterAttached("FadeText", typeof(string), typeof(CUI), new PropertyMetadata("", OnFadeTextChanged));

        /// <summary>
        /// The FadeText accessors are typed to TextBlock and the default is an empty string.
        /// Setting "" on a fresh element is therefore not a change and starts no fade.
        /// </summary>
        public static string GetFadeText(TextBlock obj)
        {
            return (string)obj.GetValue(FadeTextProperty);
        }

        public static void SetFadeText(TextBlock obj, string value)
        {
            obj.SetValue(FadeTextProperty, value);
        }
        /// <summary>
        /// Picks the transition from the TextBlock's current Text, not the old FadeText value. A
        /// blank TextBlock fades straight in over 1 s. Otherwise the old text fades out for 1 s and
        /// the new text then fades in for another 1 s, 2 s in all.
        /// </summary>
        private static void OnFadeTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is TextBlock textBlock)
            {
                if (string.IsNullOrWhiteSpace(textBlock.Text))
                {
                    // e.NewValue as string gives null when the property is cleared, and FadeInText
                    // then sets Text to null.
                    FadeInText(textBlock, e.NewValue as string);
                }
                else
                {
                    FadeOutInText(textBlock, e.NewValue as string);
                }
            }
        }
        /// <summary>
        /// During the fade-out from 1 to 0, Text keeps the old value. The swap happens only in
        /// FadeInText, called from Completed.
        /// </summary>
        private static void FadeOutInText(TextBlock textBlock, string newText)
        {
            var animation = new DoubleAnimation()
            {
                From = 1,
                To = 0,
                Duration = TimeSpan.FromSeconds(1),
            };
            // Each call creates its own animation, so this Completed handler belongs to this
            // change and carries its own newText.
            animation.Completed += (d, e) =>
            {
                FadeInText(textBlock, newText);
            };
            // BeginAnimation replaces any Opacity animation already running on the TextBlock.
            textBlock.BeginAnimation(TextBlock.OpacityProperty, animation);
        }
        private static void FadeInText(TextBlock textBlock, string newText)
        {
            // Opacity is set to 0 before the text is swapped, and the animation also starts From
            // 0, so the new text rises from fully transparent to 1 over one second.
            textBlock.Opacity = 0;
            textBlock.Text = newText;
            var animation = new DoubleAnimation()
            {
                From = 0,
                To = 1,
                Duration = TimeSpan.FromSeconds(1)
            };
            // Under the default HoldEnd fill behavior, the animated value 1 keeps overriding local
            // Opacity writes until another animation replaces it.
            textBlock.BeginAnimation(TextBlock.OpacityProperty, animation);
        }

        /// <summary>
        /// 创建MessageBox窗口
        /// </summary>
        public static Func<Window> CreateMessageBoxWindowFunc { get; set; }

        /// <summary>
        /// 创建MessageBox控件
        /// </summary>
        public static Func<UserControl> CreateMessageBoxControlFunc { get; set; }


        /// <summary>
        /// Calls the window factory on every use and keeps its result only if it implements
        /// IMessageBoxWindow. A null factory, a null result or a window without the interface falls
        /// back to a new MessageBoxWindow.
        /// </summary>
        public static Window CreateMessageBoxWindow()
        {
            if (CreateMessageBoxWindowFunc != null)
            {
                var window = CreateMessageBoxWindowFunc();
                if (window is IMessageBoxWindow)
                {
                    return window;
                }
            }
            return new MessageBoxWindow();
        }
        /// <summary>
        /// Same rule for the content: the factory's control is used only if it implements
        /// IMessageBoxControl; otherwise a new MessageBoxControl is returned.
        /// </summary>
        public static UserControl CreateMessageBoxControl()
        {
            if (CreateMessageBoxControlFunc != null)
            {
                var control = CreateMessageBoxControlFunc();
                if (control is IMessageBoxControl)
                {
                    return control;
                }
            }
            return new MessageBoxControl();
        }
        /// <summary>
        /// Returns the first window in Application.Current.Windows whose IsActive is true. It
        /// returns null when none is active, for example while another application has focus.
        /// </summary>
        public static Window GetAcitveWindow()
        {
            foreach (Window win in Application.Current.Windows)
            {
                if (win.IsActive)
                {
                    return win;
                }
            }
            return null;
        }
        /// <summary>
        /// 询问窗口
        /// </summary>
        public static CUIMessageBoxResult ShowConfirmationMessageBox(string message)
        {
            // The title comes from the L_CUI_Tip language resource. If the key is missing, GetLang
            // returns null and that null becomes the title.
            return ShowConfirmationMessageBox(GetLang("L_CUI_Tip"), message);
        }
        /// <summary>
        /// 询问窗口
        /// </summary>
        public static CUIMessageBoxResult ShowConfirmationMessageBox(string title, string message)
        {
            // OK | Cancel combines two button flags into one value. The Warning icon is used only
            // while SpecificMessageBoxShowIcon is true; otherwise the icon is None.
            return ShowMessageBox(title, message, CUIMessageBoxButtons.OK | CUIMessageBoxButtons.Cancel, SpecificMessageBoxShowIcon ? CUIMessageBoxIcons.Warning : CUIMessageBoxIcons.None);
        }

        /// <summary>
        /// 通知窗口
        /// </summary>
        public static CUIMessageBoxResult ShowNoticeMessageBox(string message)
        {
            // The title comes from the L_CUI_Notice resource, with the same null result when the
            // key is missing.
            return ShowNoticeMessageBox(GetLang("L_CUI_Notice"), message);
        }
        /// <summary>
        /// 通知窗口
        /// </summary>
        public static CUIMessageBoxResult ShowNoticeMessageBox(string title, string message)
        {
            // Shows a single OK button, with the Notice icon only when SpecificMessageBoxShowIcon
            // is true.
            return ShowMessageBox(title, message, CUIMessageBoxButtons.OK, SpecificMessageBoxShowIcon ? CUIMessageBoxIcons.Notice : CUIMessageBoxIcons.None);
        }

        /// <summary>
        /// 警告窗口
        /// </summary>
        public static CUIMessageBoxResult ShowWarningMessageBox(string message)
        {
            // The title comes from the L_CUI_Warning resource.
            return ShowWarningMessageBox(GetLang("L_CUI_Warning"), message);
        }
        /// <summary>
        /// 警告窗口
        /// </summary>
        public static CUIMessageBoxResult ShowWarningMessageBox(string title, string message)
        {
            // Shows a single OK button, with the Warning icon while SpecificMessageBoxShowIcon is
            // true.
            return ShowMessageBox(title, message, CUIMessageBoxButtons.OK, SpecificMessageBoxShowIcon ? CUIMessageBoxIcons.Warning : CUIMessageBoxIcons.None);
        }

        /// <summary>
        /// 错误窗口
        /// </summary>
        public static CUIMessageBoxResult ShowErrorMessageBox(string message)
        {
            // The title comes from the L_CUI_Error resource.
            return ShowErrorMessageBox(GetLang("L_CUI_Error"), message);
        }
        public static CUIMessageBoxResult ShowErrorMessageBox(string title, string message)
        {
            // Shows a single OK button, with the Error icon while SpecificMessageBoxShowIcon is
            // true.
            return ShowMessageBox(title, message, CUIMessageBoxButtons.OK, SpecificMessageBoxShowIcon ? CUIMessageBoxIcons.Error : CUIMessageBoxIcons.None);
        }

        /// <summary>
        /// 控制是否显示特定的图标
        /// </summary>
        public static bool SpecificMessageBoxShowIcon { get; set; } = true;
        /// <summary>
        /// Applied to every box built by ShowMessageBox. The default is 350 by 200
        /// device-independent pixels, and a change affects only boxes created afterwards.
        /// </summary>
        public static Size MessageBoxDefaultSize { get; set; } = new Size(350, 200);

        public static CUIMessageBoxResult ShowMessageBox(string title, string message)
        {
            return ShowMessageBox(title, message, CUIMessageBoxButtons.OK, CUIMessageBoxIcons.None);
        }
        public static CUIMessageBoxResult ShowMessageBox(string message)
        {
            // The title-less overloads pass an empty string as the title, OK as the default button
            // and no icon.
            return ShowMessageBox("", message, CUIMessageBoxButtons.OK, CUIMessageBoxIcons.None);
        }
        public static CUIMessageBoxResult ShowMessageBox(string message, CUIMessageBoxButtons buttons)
        {
            return ShowMessageBox("", message, buttons, CUIMessageBoxIcons.None);
        }
        public static CUIMessageBoxResult ShowMessageBox(string message, CUIMessageBoxButtons buttons, CUIMessageBoxIcons icon)
        {
            return ShowMessageBox("", message, buttons, icon);
        }

        /// <summary>
        /// Off the UI thread it calls itself again through Dispatcher.Invoke, so the calling thread
        /// blocks until the user closes the box. On the UI thread the owner is the currently active
        /// window, which may be null.
        /// </summary>
        public static CUIMessageBoxResult ShowMessageBox(string title, string message, CUIMessageBoxButtons buttons, CUIMessageBoxIcons icon)
        {
            if (!Application.Current.Dispatcher.CheckAccess())
            {
                return Application.Current.Dispatcher.Invoke(() => ShowMessageBox(title, message, buttons, icon));
            }
            var window = GetAcitveWindow();
            return ShowMessageBox(window, title, message, buttons, icon);
        }
        /// <summary>
        /// Builds and shows one modal box: a fixed-size, non-resizable window from the factory,
        /// with the control placed inside it, linked to it and filled with the message. The result
        /// is read from the control after ShowDialog returns, so the control decides how buttons
        /// map to CUIMessageBoxResult.
        /// </summary>
        public static CUIMessageBoxResult ShowMessageBox(Window owner, string title, string message, CUIMessageBoxButtons buttons, CUIMessageBoxIcons icon)
        {
            // The same UI-thread guard as above, because callers may pass an owner directly from a
            // worker thread.
            if (!Application.Current.Dispatcher.CheckAccess())
            {
                return Application.Current.Dispatcher.Invoke(() => ShowMessageBox(owner, title, message, buttons, icon));
            }
            Window win = CreateMessageBoxWindow();
            win.Title = title;
            win.ResizeMode = ResizeMode.NoResize;
            win.Width = MessageBoxDefaultSize.Width;
            win.Height = MessageBoxDefaultSize.Height;
            var control = CreateMessageBoxControl();
            // The factories hand back a custom object only when it carries the matching interface,
            // so these as-casts view those same objects through the interfaces.
            IMessageBoxControl box = control as IMessageBoxControl;
            IMessageBoxWindow window = win as IMessageBoxWindow;
            // The control is placed in the window, then linked to it, then given the message. All
            // three steps happen before ShowDialog, so the box is complete when it first appears.
            window.SetMessageContent(control);
            box.BindingWindow(win);
            box.SetMessage(message, buttons, icon);
            // With no owner, the box centers on the screen. Otherwise it becomes owned by that
            // window and centers over it.
            if (owner == null)
            {
                win.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }
            else
            {
                win.Owner = owner;
                win.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            // ShowDialog blocks this method until the window closes, and only then is the result
            // read.
            win.ShowDialog();
            return box.GetResult();
        }

        /// <summary>
        /// 可绑定的密码
        /// </summary>
        public static readonly DependencyProperty PasswordProperty =
            DependencyProperty.RegisterAttached("Password", typeof(string), typeof(CUI), new PropertyMetadata(string.Empty, OnPasswordChanged));

        /// <summary>
        /// A bindable string, default empty, stands in for PasswordBox.Password, which is not a
        /// dependency property.
        /// </summary>
        public static string GetPassword(PasswordBox obj)
        {
            return (string)obj.GetValue(PasswordProperty);
        }

        public static void SetPassword(PasswordBox obj, string value)
        {
            obj.SetValue(PasswordProperty, value);
        }
        /// <summary>
        /// Pushes the attached value into the box, turning null into an empty string. The
        /// inequality check ends the round trip: when the box itself raised the change, the values
        /// already match and Password is not written again.
        /// </summary>
        private static void OnPasswordChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is PasswordBox pwdBox)
            {
                var password = e.NewValue?.ToString() ?? string.Empty;
                if (password != pwdBox.Password)
                {
                    pwdBox.Password = password;
                }
            }
        }
        /// <summary>
        /// PasswordBindingEnabled defaults to false. Only when it is true does typing flow back
        /// into the Password property; without it, values flow only from the property into the box.
        /// </summary>
        public static readonly DependencyProperty PasswordBindingEnabledProperty =
            DependencyProperty.RegisterAttached("PasswordBindingEnabled", typeof(bool), typeof(CUI), new PropertyMetadata(false, OnPasswordBindingEnabledChanged));

        public static bool GetPasswordBindingEnabled(PasswordBox obj)
        {
            return (bool)obj.GetValue(PasswordBindingEnabledProperty);
        }
        public static void SetPasswordBindingEnabled(PasswordBox obj, bool value)
        {
            obj.SetValue(PasswordBindingEnabledProperty, value);
        }
        /// <summary>
        /// Subscribes on true and unsubscribes on false. The callback runs only on an actual
        /// change, so setting true twice in a row does not subscribe twice.
        /// </summary>
        private static void OnPasswordBindingEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is PasswordBox passwordBox)
            {
                if (e.NewValue is bool enabled && enabled)
                {
                    passwordBox.PasswordChanged += PwdBox_PasswordChanged;
                }
                else
                {
                    passwordBox.PasswordChanged -= PwdBox_PasswordChanged;
                }
            }
        }

        /// <summary>
        /// Copies the box's text into the attached property when they differ. Example: typing "a"
        /// into an empty box sets Password from "" to "a"; OnPasswordChanged then compares "a" with
        /// "a" and leaves the box alone.
        /// </summary>
        private static void PwdBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            var pwdBox = sender as PasswordBox;
            if (pwdBox.Password != GetPassword(pwdBox))
            {
                SetPassword(pwdBox, pwdBox.Password);
            }
        }

        /// <summary>
        /// The page cache is keyed by the exact path string, so "Pages/A.xaml" and "/Pages/A.xaml"
        /// are separate entries. It is shared process-wide and allows concurrent access.
        /// </summary>
        private static readonly ConcurrentDictionary<string, Page> _pageCaches = new ConcurrentDictionary<string, Page>();
        /// <summary>
        /// Returns null for a blank path. With cache=true, a stored page is returned as the same
        /// instance each time. Otherwise the page is loaded through LoadXaml without its own cache,
        /// so load failures come back as null.
        /// </summary>
        public static Page LoadPage(string path, bool cache = false)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return null;
            }
            Page page = null;
            if (cache)
            {
                if (_pageCaches.TryGetValue(path, out page))
                {
                    return page;
                }
            }
            page = LoadXaml<Page>(path);
            if (page != null && cache)
            {
                // TryAdd keeps the first page stored for the path if two callers race, and the
                // other caller still returns its own new instance. Null pages are never stored, so
                // a failed load is tried again on the next call.
                _pageCaches.TryAdd(path, page);
            }
            return page;
        }
        /// <summary>
        /// After removal, the next cached LoadPage for that path loads a new instance. Pages
        /// already handed out are unaffected.
        /// </summary>
        public static void RemovePageCache(string path)
        {
            _pageCaches.TryRemove(path, out _);
        }
        public static void ClearPageCache()
        {
            _pageCaches.Clear();
        }

        /// <summary>
        /// Object cache for LoadXaml, keyed by path string, holding values of any type and separate
        /// from the page cache.
        /// </summary>
        private static readonly ConcurrentDictionary<string, object> _xamlCaches = new ConcurrentDictionary<string, object>();
        /// <summary>
        /// Loads a compiled XAML resource with Application.LoadComponent and casts it to T. Any
        /// failure is caught and turns into default(T): a bad path, a missing resource, or a cast
        /// to the wrong type.
        /// </summary>
        public static T LoadXaml<T>(string path, bool useCache = false)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return default;
            }
            T value;
            try
            {
                // A cached object is reused only if it is a T. Example: a path cached as
                // ResourceDictionary but requested as Page is loaded fresh instead of failing the
                // cast.
                if (useCache && _xamlCaches.TryGetValue(path, out var cachedValue) && cachedValue is T)
                {
                    value = (T)cachedValue;
                }
                else
                {
                    // UriKind.RelativeOrAbsolute accepts component paths such as
                    // "/SolveTra;component/Langs/en.xaml" as relative URIs.
                    var url = new Uri(path, UriKind.RelativeOrAbsolute);
                    value = (T)Application.LoadComponent(url);

                    if (useCache && value != null)
                    {
                        // AddOrUpdate replaces whatever was stored for the path with the newly
                        // loaded object.
                        _xamlCaches.AddOrUpdate(path, value, (k, v) => value);
                    }
                }
            }
            catch
            {
                value = default;
            }
            return value;
        }
        /// <summary>
        /// 清理Xaml对象的缓存
        /// </summary>
        public static void ClearXamlCache()
        {
            _xamlCaches.Clear();
        }
        /// <summary>
        /// Blank paths return early, which also keeps a null key away from
        /// ConcurrentDictionary.TryRemove, which would throw on it.
        /// </summary>
        public static void RemoveXamlCache(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
                return;
            _xamlCaches.TryRemove(path, out _);
        }

        /// <summary>
        /// 加载App范围内资源
        /// </summary>
        public static T LoadAppResource<T>(string key)
        {
            // Returns default(T) when no Application exists, when the key is missing (the indexer
            // yields null, and unboxing null into a value type throws and is caught), or when the
            // resource has another type.
            try
            {
                if (Application.Current == null)
                {
                    return default;
                }
                return (T)Application.Current.Resources[key];
            }
            catch
            {
                return default;
            }
        }
        /// <summary>
        /// 加载元素查找范围内的资源
        /// </summary>
        public static T LoadResource<T>(FrameworkElement element, string key)
        {
            // TryFindResource searches the element, its ancestors and the application resources,
            // and returns null when nothing matches. For a value-type T that null throws on
            // unboxing; the exception is caught and default(T) is returned, as it is for a null
            // element.
            try
            {
                return (T)element.TryFindResource(key);
            }
            catch
            {
                return default;
            }
        }
        /// <summary>
        /// 加载多语言资源
        /// </summary>
        public static string GetLang(string key, params object[] args)
        {
            // Reads a string from application resources and, when arguments are given, uses it as
            // a composite format. Example: the resource "{0} of {1}" with arguments 2 and 5 gives
            // "2 of 5". A missing key gives null whatever the arguments.
            string text = LoadAppResource<string>(key);
            // Called with no extra arguments, params yields an empty array and the raw text is
            // returned unformatted, so braces in such resources are left as they are.
            if (text != null && args?.Length > 0)
            {
                // A malformed format string makes string.Format throw FormatException, which is
                // not caught here.
                return string.Format(text, args);
            }
            return text;
        }

        /// <summary>
        /// BitmapCacheOption.OnLoad decodes the whole image at EndInit, so the file is not held
        /// open afterwards. DecodePixelWidth scales the decoded width, and 0 keeps the native size.
        /// Load errors are not caught.
        /// </summary>
        public static BitmapImage LoadImage(string fileName, int decodePixelWidth)
        {
            var bit = new BitmapImage();
            bit.BeginInit();
            bit.UriSource = new Uri(fileName, UriKind.RelativeOrAbsolute);
            bit.CacheOption = BitmapCacheOption.OnLoad;
            bit.CreateOptions = BitmapCreateOptions.None;
            bit.DecodePixelWidth = decodePixelWidth;
            bit.EndInit();
            // Freezing makes the bitmap read-only and usable from threads other than the one that
            // created it.
            bit.Freeze();
            return bit;
        }


        /// <summary>
        /// Maps a language name to a dictionary under Langs in this assembly. For example, "en"
        /// becomes "/SolveTra;component/Langs/en.xaml".
        /// </summary>
        public static void SetUILanguage(string name)
        {
            SetAppLanguage($"/SolveTra;component/Langs/{name}.xaml");
        }
        /// <summary>
        /// Loads through LoadXaml, so a bad path silently does nothing. Each successful call
        /// appends another merged dictionary without removing earlier ones. Later merged
        /// dictionaries win in lookups, so the newest language overrides matching keys while keys
        /// missing from it still resolve from older dictionaries.
        /// </summary>
        public static void SetAppLanguage(string path)
        {
            ResourceDictionary dictionary = LoadXaml<ResourceDictionary>(path);
            if (dictionary != null)
            {
                // Requires Application.Current to be non-null.
                Application.Current.Resources.MergedDictionaries.Add(dictionary);
            }
        }

        /// <summary>
        /// 在Ribbon中内容控件的大小
        /// </summary>
        public static readonly DependencyProperty RibbonContentItemSizeProperty =
            DependencyProperty.RegisterAttached("RibbonContentItemSize", typeof(RibbonContentItemSize), typeof(CUI), new PropertyMetadata(RibbonContentItemSize.Small));

        /// <summary>
        /// RibbonContentItemSize defaults to RibbonContentItemSize.Small and has no callback.
        /// </summary>
        public static RibbonContentItemSize GetRibbonContentItemSize(DependencyObject obj)
        {
            return (RibbonContentItemSize)obj.GetValue(RibbonContentItemSizeProperty);
        }

        public static void SetRibbonContentItemSize(DependencyObject obj, RibbonContentItemSize value)
        {
            obj.SetValue(RibbonContentItemSizeProperty, value);
        }

        /// <summary>
        /// 文档
        /// </summary>
        public static readonly DependencyProperty FlowDocumentProperty =
            DependencyProperty.RegisterAttached("FlowDocument", typeof(FlowDocument), typeof(CUI), new FrameworkPropertyMetadata(null, OnFlowDocumentChanged)
            { BindsTwoWayByDefault = false });
        /// <summary>
        /// Assigns the attached FlowDocument to RichTextBox.Document, which is not bindable by
        /// itself. The flow is one-way: edits in the box are not written back, and the property
        /// does not bind two-way by default.
        /// </summary>
        private static void OnFlowDocumentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is RichTextBox richTextBox)
            {
                richTextBox.Document = e.NewValue as FlowDocument;
            }
        }
        public static FlowDocument GetFlowDocument(RichTextBox obj)
        {
            return (FlowDocument)obj.GetValue(FlowDocumentProperty);
        }
        public static void SetFlowDocument(RichTextBox obj, FlowDocument value)
        {
            obj.SetValue(FlowDocumentProperty, value);
        }

        /// <summary>
        /// 滚动按钮的样式
        /// </summary>
        public static readonly DependencyProperty ScrollRepeatButtonStyleProperty =
            DependencyProperty.RegisterAttached("ScrollRepeatButtonStyle", typeof(Style), typeof(CUI), new PropertyMetadata(null));
        /// <summary>
        /// 滚动按钮的样式
        /// </summary>
        public static Style GetScrollRepeatButtonStyle(DependencyObject obj)
        {
            // ScrollRepeatButtonStyle defaults to null and has no callback.
            return (Style)obj.GetValue(ScrollRepeatButtonStyleProperty);
        }

        public static void SetScrollRepeatButtonStyle(DependencyObject obj, Style value)
        {
            obj.SetValue(ScrollRepeatButtonStyleProperty, value);
        }

        /// <summary>
        /// 输入类型
        /// </summary>
        public static readonly DependencyProperty InputTypesProperty =
            DependencyProperty.RegisterAttached("InputType", typeof(InputTypes), typeof(CUI), new PropertyMetadata(InputTypes.String, OnInputTypesChangedCallback));

        /// <summary>
        /// Registered under the name "InputType" while the field is named InputTypesProperty; XAML
        /// goes by the GetInputType and SetInputType accessors. The default String applies no
        /// filtering.
        /// </summary>
        public static InputTypes GetInputType(TextBox obj)
        {
            return (InputTypes)obj.GetValue(InputTypesProperty);
        }

        public static void SetInputType(TextBox obj, InputTypes value)
        {
            obj.SetValue(InputTypesProperty, value);
        }

        /// <summary>
        /// Switching to String removes the input filter, and switching to any other value adds it.
        /// </summary>
        private static void OnInputTypesChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is TextBox textBox)
            {
                var type = (InputTypes)e.NewValue;
                if (type == InputTypes.String)
                {
                    textBox.PreviewTextInput -= TextBox_PreviewTextInput;
                }
                else
                {
                    textBox.PreviewTextInput += TextBox_PreviewTextInput;
                }
            }
        }

        /// <summary>
        /// Filters typed text before it reaches the box, and only for UInt, Int and Number. Text
        /// that does not parse as an int is blocked, with two exceptions below: a leading minus for
        /// Int and a single dot for Number.
        /// </summary>
        private static void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var textBox = sender as TextBox;
            var type = GetInputType(textBox);
            if (type == InputTypes.UInt || type == InputTypes.Int || type == InputTypes.Number)
            {
                // Example: for Int with Text "12" and the caret at 0, "-" is accepted and gives
                // "-12". With the caret at 2, or with a "-" already present, the input falls
                // through to the parse test and is blocked.
                if (type == InputTypes.Int && e.Text == "-" && textBox.SelectionStart == 0 && !textBox.Text.Contains("-"))
                {
                    return;
                }
                // For Number, the first "." is accepted anywhere. Once the text contains a dot, a
                // further "." fails the parse test and is blocked.
                if (type == InputTypes.Number && e.Text == "." && !textBox.Text.Contains("."))
                {
                    return;
                }
                // For UInt and Number, "-" never reaches an early return, so it fails this parse
                // test and is blocked. Digits pass.
                if (!int.TryParse(e.Text, out _))
                {
                    e.Handled = true;
                }
            }
        }


        /// <summary>
        /// 选中的项
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.RegisterAttached("SelectedItem", typeof(object), typeof(CUI), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        /// <summary>
        /// SelectedItemToSourceEnabled defaults to false. When true, the tree's selection changes
        /// are copied into SelectedItem, which binds two-way by default and so carries the
        /// selection to a bound source.
        /// </summary>
        public static readonly DependencyProperty SelectedItemToSourceEnabledProperty =
            DependencyProperty.RegisterAttached("SelectedItemToSourceEnabled", typeof(bool), typeof(CUI), new PropertyMetadata(false, OnSelectedItemToSourceEnabledChangedCallback));
        /// <summary>
        /// Subscribes on true and unsubscribes on false; because the callback runs only on an
        /// actual change, repeated true values do not stack handlers.
        /// </summary>
        private static void OnSelectedItemToSourceEnabledChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is TreeView tree)
            {
                if (e.NewValue is bool enabled && enabled)
                {
                    tree.SelectedItemChanged += Tree_SelectedItemChanged;
                }
                else
                {
                    tree.SelectedItemChanged -= Tree_SelectedItemChanged;
                }
            }
        }

        /// <summary>
        /// Copies e.NewValue in one direction only. SelectedItem has no change callback, so setting
        /// it from a source does not select a node in the tree.
        /// </summary>
        private static void Tree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (sender is TreeView tree)
            {
                SetSelectedItem(tree, e.NewValue);
            }
        }


        public static object GetSelectedItem(TreeView obj)
        {
            return obj.GetValue(SelectedItemProperty);
        }
        public static void SetSelectedItem(TreeView obj, object value)
        {
            obj.SetValue(SelectedItemProperty, value);
        }
        public static bool GetSelectedItemToSourceEnabled(TreeView obj)
        {
            return (bool)obj.GetValue(SelectedItemToSourceEnabledProperty);
        }
        public static void SetSelectedItemToSourceEnabled(TreeView obj, bool value)
        {
            obj.SetValue(SelectedItemToSourceEnabledProperty, value);
        }

        /// <summary>
        /// 标题栏高度
        /// </summary>
        public static readonly DependencyProperty CaptionHeightProperty =
            DependencyProperty.RegisterAttached("CaptionHeight", typeof(double), typeof(CUI), new PropertyMetadata(32d));
        /// <summary>
        /// CaptionHeight is typed to Window, defaults to 32 and has no callback.
        /// </summary>
        public static double GetCaptionHeight(Window obj)
        {
            return (double)obj.GetValue(CaptionHeightProperty);
        }
        public static void SetCaptionHeight(Window obj, double value)
        {
            obj.SetValue(CaptionHeightProperty, value);
        }


        /// <summary>
        /// True值的Box对象
        /// </summary>
        public static object Box_True { get; } = true;

        /// <summary>
        /// False值的Box对象
        /// </summary>
        public static object Box_Flase { get; } = false;

        /// <summary>
        /// 0值的Box对象
        /// </summary>
        public static object Box_Zero { get; } = 0;

        /// <summary>
        /// 1值的Box对象
        /// </summary>
        public static object Box_One { get; } = 1;
    }
}
