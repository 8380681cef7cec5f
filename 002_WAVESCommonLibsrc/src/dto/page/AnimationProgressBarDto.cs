/*
 * Animates an Image's Width from a start value to an end value, as a progress bar does. Unlike the
 * other animation builders here, the duration is counted in milliseconds, not seconds.
 */
namespace WAVESCommonLib.src.dto.page
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;

    public class AnimationProgressBarDto
    {
        /// <summary>
        /// アニメーションをかけるコントロール
        /// </summary>
        public Image image { get; set; } = null;

        /// <summary>
        /// アニメーションの開始幅
        /// </summary>
        public double startWidth { get; set; } = 0;

        /// <summary>
        /// アニメーションの最終幅
        /// </summary>
        public double endWidth { get; set; } = 0;

        /// <summary>
        /// アニメーションの時間
        /// </summary>
        public double duration { get; set; } = 0;

        /// <summary>
        /// The durationMilliSecond argument is stored as given, and createAnimation reads it as
        /// milliseconds.
        /// </summary>
        public AnimationProgressBarDto(Image img, double start, double to, double durationMilliSecond)
        {
            this.image = img;
            this.startWidth = start;
            this.endWidth = to;
            this.duration = durationMilliSecond;
        }

        public Storyboard createAnimation()
        {
            DoubleAnimation translateAnimation = new DoubleAnimation();
            // Example: start 0, to 300 and duration 1500 widen the image from 0 to 300 over 1.5 s.
            // The animation does not reverse.
            translateAnimation.Duration = new Duration(TimeSpan.FromMilliseconds(duration));
            translateAnimation.From = startWidth;
            translateAnimation.To = endWidth;
            translateAnimation.AutoReverse = false;

            Storyboard storyBoard = new Storyboard();
            storyBoard.Children.Add(translateAnimation);
            Storyboard.SetTarget(translateAnimation, image);
            Storyboard.SetTargetProperty(translateAnimation, new PropertyPath(Image.WidthProperty));

            return storyBoard;
        }
    }
}
