/*
 * Builds a one-shot WPF storyboard that slides an Image sideways by animating its Margin. The
 * constructor stores the target, the start and end left offsets and a duration in seconds.
 * createAnimation then reads the image's current top, right and bottom margins and returns a
 * storyboard that the caller must begin.
 */
namespace WAVESCommonLib.src.dto.page
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;

    public class AnimationBDto
    {
        public Image image { get; set; } = null;

        public double startLeft { get; set; } = 0;

        public double endtLeft { get; set; } = 0;

        public double duration { get; set; } = 0;

        public AnimationBDto(Image img, double start, double to, double durationSecond)
        {
            this.image = img;
            this.startLeft = start;
            this.endtLeft = to;
            this.duration = durationSecond;
        }

        /// <summary>
        /// Top, right and bottom are captured at this call, and the animation holds them for as
        /// long as it runs. Example: startLeft 0, endtLeft 200 and duration 1.5 move Left from 0 to
        /// 200 in 1.5 s.
        /// </summary>
        public Storyboard createAnimation()
        {
            double top = image.Margin.Top;
            double right = image.Margin.Right;
            double bottom = image.Margin.Bottom;

            ThicknessAnimation translateAnimation = new ThicknessAnimation();
            translateAnimation.Duration = new Duration(TimeSpan.FromSeconds(duration));
            translateAnimation.From = new Thickness(startLeft, top, right, bottom);
            translateAnimation.To = new Thickness(endtLeft, top, right, bottom);
            translateAnimation.AutoReverse = false;

            Storyboard storyBoard = new Storyboard();
            storyBoard.Children.Add(translateAnimation);
            Storyboard.SetTarget(translateAnimation, image);
            Storyboard.SetTargetProperty(translateAnimation, new PropertyPath(Image.MarginProperty));

            return storyBoard;
        }
    }
}
