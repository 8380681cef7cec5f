/*
 * Scales WPF elements by a ratio: their size, their top-left margin, or a translate offset taken
 * from their position in the window. Each call works from the element's current values, so
 * repeated calls compound.
 */
using log4net;
using System.Windows;
using System.Windows.Media;

namespace WAVESCommonLib.src.common.util
{
    public class RisizeUtil
    {
        /// <summary>
        /// コンテンツの高さ、幅を変更する
        /// </summary>
        public static void ResizeContentsItem(FrameworkElement targetElement, double ratio)
        {
            if (targetElement != null)
            {
                // Scales the current values, so two calls with 1.5 give 2.25; a NaN (auto) size
                // stays NaN.
                targetElement.Width = targetElement.Width * ratio;
                targetElement.Height = targetElement.Height * ratio;
            }
        }

        /// <summary>
        /// Margin値の変更を行う。
        /// </summary>
        public static void SetMarginContentsItem(FrameworkElement targetElement, double ratio)
        {
            if (targetElement != null)
            {
                Thickness tempMargin = targetElement.Margin;
                // Right and bottom margins are set to 0: margin (10,20,5,5) with ratio 2 becomes
                // (20,40,0,0).
                targetElement.Margin = new Thickness(tempMargin.Left * ratio, tempMargin.Top * ratio, 0, 0);
            }
        }

        /// <summary>
        /// TranslateTransformの拡大率設定
        /// </summary>
        public static void SetTranslateTransformContentsItem(FrameworkElement targetElement, double ratio)
        {
            if (targetElement != null)
            {
                // Uses the element's position in its window, so the window's place on the screen
                // does not offset it.
                Point p = targetElement.TranslatePoint(new Point(0d, 0d), Window.GetWindow(targetElement));

                // Replaces any existing RenderTransform with this translation.
                TranslateTransform tt = new TranslateTransform(p.X * ratio, p.Y * ratio);
                targetElement.RenderTransform = tt;
            }
        }
        /// <summary>
        /// TranslateTransformの拡大率を対象のleft,topを元に設定する
        /// </summary>
        public static void SetTranslateTransformContentsItem(FrameworkElement targetElement, double left , double top)
        {
            if (targetElement != null)
            {
                // Uses left and top as given, with no scaling.
                TranslateTransform tt = new TranslateTransform(left, top);
                targetElement.RenderTransform = tt;
            }
        }
    }
}
