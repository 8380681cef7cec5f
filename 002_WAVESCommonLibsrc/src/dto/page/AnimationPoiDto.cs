/*
 * Builds a storyboard that moves an Image toward an end point while shrinking it away. Three
 * animations share one duration in seconds: Height and Width run to 0, and Margin runs to the end
 * left and top. Each call also stores the new storyboard in board, replacing any earlier one.
 */
namespace WAVESCommonLib.src.dto.page
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;

    public class AnimationPoiDto
    {
        public Image image { get; set; } = null;

        public double startLeft { get; set; } = 0;

        public double startTop { get; set; } = 0;

        public double endtLeft { get; set; } = 0;

        public double endTop { get; set; } = 0;

        public int direction { get; set; } = 0; // 0：下から上, 1：右から左

        public Storyboard board { get; set; } = null;

        public double duration { get; set; } = 0;

        /// <summary>
        /// start and to each need two elements, with index 0 for left and index 1 for top.
        /// </summary>
        public AnimationPoiDto(Image img, double[] start, double[] to, double durationSecond)
        {
            this.image = img;
            this.startLeft = start[0];
            this.startTop = start[1];
            this.endtLeft = to[0];
            this.endTop = to[1];
            this.duration = durationSecond;
        }

        public Storyboard createAnimation()
        {
            double top = image.Margin.Top;
            double right = image.Margin.Right;
            double bottom = image.Margin.Bottom;
            double left = image.Margin.Left;
            double width = image.Width;
            double height = image.Height;

            ThicknessAnimation translateAnimation = new ThicknessAnimation();
            translateAnimation.Duration = new Duration(TimeSpan.FromSeconds(duration));
            // The move begins at the image's margin as it is at call time. Right and bottom are
            // held at their current values.
            translateAnimation.From = new Thickness(left, top, right, bottom);
            translateAnimation.To = new Thickness(endtLeft, endTop, right, bottom);
            translateAnimation.AutoReverse = false;

            board = new Storyboard();
            // The DoubleAnimations have no From, so each starts at the current Height or Width and
            // falls to 0. Example: an 80-wide image with end {0, 100} and duration 2 rises to top
            // 100 while shrinking from 80 to 0 over 2 s.
            DoubleAnimation animation1 = new DoubleAnimation(0, translateAnimation.Duration);
            Storyboard.SetTarget(animation1, image);
            Storyboard.SetTargetProperty(animation1, new PropertyPath(Image.HeightProperty));
            board.Children.Add(animation1);
            DoubleAnimation animation2 = new DoubleAnimation(0, translateAnimation.Duration);
            Storyboard.SetTarget(animation2, image);
            Storyboard.SetTargetProperty(animation2, new PropertyPath(Image.WidthProperty));
            board.Children.Add(animation2);
            Storyboard.SetTarget(translateAnimation, image);
            Storyboard.SetTargetProperty(translateAnimation, new PropertyPath(Image.MarginProperty));
            board.Children.Add(translateAnimation);

            return board;
        }
    }
}
