/*
 * Moves an Ellipse along one axis by driving its Margin. A single start/end pair and a duration in
 * seconds are stored at construction. createEllipseAnimationX applies them to the left margin and
 * createEllipseAnimationY applies them to the top margin. Each keeps the other three margin values
 * as they are when it is called, and each returns a new storyboard that does not reverse.
 */
namespace WAVESCommonLib.src.dto.page
{
    using System;
    using System.Windows;
    using System.Windows.Media.Animation;
    using System.Windows.Shapes;

    public class AnimationMeiroDto
    {
        public Ellipse ellipse { get; set; } = null;

        public double start { get; set; } = 0;

        public double end { get; set; } = 0;

        public double duration { get; set; } = 0;

        public AnimationMeiroDto(Ellipse ellipse, double start, double to, double durationSecond)
        {
            this.ellipse = ellipse;
            this.start = start;
            this.end = to;
            this.duration = durationSecond;
        }

        /// <summary>
        /// Left runs from start to end. Example: start 20, end 80 and duration 0.5 slide Left from
        /// 20 to 80 in half a second while top, right and bottom stay fixed.
        /// </summary>
        public Storyboard createEllipseAnimationX()
        {
            double top = ellipse.Margin.Top;
            double right = ellipse.Margin.Right;
            double bottom = ellipse.Margin.Bottom;

            ThicknessAnimation translateAnimation = new ThicknessAnimation();
            translateAnimation.Duration = new Duration(TimeSpan.FromSeconds(duration));
            translateAnimation.From = new Thickness(start, top, right, bottom);
            translateAnimation.To = new Thickness(end, top, right, bottom);
            translateAnimation.AutoReverse = false;

            Storyboard storyBoard = new Storyboard();
            storyBoard.Children.Add(translateAnimation);
            Storyboard.SetTarget(translateAnimation, ellipse);
            Storyboard.SetTargetProperty(translateAnimation, new PropertyPath(Ellipse.MarginProperty));

            return storyBoard;
        }

        /// <summary>
        /// The same start and end now drive Top, so one instance gives the same travel on either
        /// axis. Left is frozen at its value at call time.
        /// </summary>
        public Storyboard createEllipseAnimationY()
        {
            double left = ellipse.Margin.Left;
            double right = ellipse.Margin.Right;
            double bottom = ellipse.Margin.Bottom;

            ThicknessAnimation translateAnimation = new ThicknessAnimation();
            translateAnimation.Duration = new Duration(TimeSpan.FromSeconds(duration));
            translateAnimation.From = new Thickness(left, start, right, bottom);
            translateAnimation.To = new Thickness(left, end, right, bottom);
            translateAnimation.AutoReverse = false;

            Storyboard storyBoard = new Storyboard();
            storyBoard.Children.Add(translateAnimation);
            Storyboard.SetTarget(translateAnimation, ellipse);
            Storyboard.SetTargetProperty(translateAnimation, new PropertyPath(Ellipse.MarginProperty));

            return storyBoard;
        }
    }
}
