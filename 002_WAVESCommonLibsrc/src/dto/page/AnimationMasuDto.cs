/*
 * Builds a WPF storyboard that moves an Image on both axes at once by animating its Margin from a
 * start point to an end point. Both points are shifted by an offset passed to createAnimation. The
 * constructor takes start and end as arrays, with index 0 for left and index 1 for top.
 */
namespace WAVESCommonLib.src.dto.page
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;

    public class AnimationMasuDto
    {
        public Image image { get; set; } = null;

        public double startLeft { get; set; } = 0;

        public double endtLeft { get; set; } = 0;

        public double startTop { get; set; } = 0;

        public double endTop { get; set; } = 0;

        public int wakuWidth { get; set; } = 0;

        public int wakuHeight { get; set; } = 0;

        public double time { get; set; } = 0;

        public int direction { get; set; } = 0; // 0は横移動, 1は縦移動

        public Storyboard board { get; set; } = null;

        /// <summary>
        /// One ThicknessAnimation instance is reconfigured on every createAnimation call and added
        /// to each new storyboard.
        /// </summary>
        public ThicknessAnimation animation = new ThicknessAnimation();

        public int mainasu = 0;

        public double duration { get; set; } = 0;

        /// <summary>
        /// start and to must each have at least two elements, or the indexing below throws.
        /// </summary>
        public AnimationMasuDto(Image img, double[] start, double[] to, double durationSecond)
        {
            this.image = img;
            this.startLeft = start[0];
            this.endtLeft = to[0];
            this.startTop = start[1];
            this.endTop = to[1];
            this.duration = durationSecond;
        }

        /// <summary>
        /// The parameter hides the int field of the same name, so only the passed value is
        /// subtracted from both left and top. Example: start {100, 50}, to {300, 50} and mainasu 10
        /// give From (90, 40) and To (290, 40). Right and bottom come from the margin at call time.
        /// </summary>
        public Storyboard createAnimation(double mainasu)
        {
            double top = image.Margin.Top;
            double right = image.Margin.Right;
            double bottom = image.Margin.Bottom;
            double left = image.Margin.Left;

            Storyboard storyBoard = new Storyboard();
            animation.Duration = new Duration(TimeSpan.FromSeconds(duration));
            animation.From = new Thickness(startLeft - mainasu, startTop - mainasu, right, bottom);
            animation.To = new Thickness(endtLeft - mainasu, endTop - mainasu, right, bottom);
            animation.AutoReverse = false;

            // マス目用
            storyBoard.Children.Add(animation);
            Storyboard.SetTarget(animation, image);
            Storyboard.SetTargetProperty(animation, new PropertyPath(Image.MarginProperty));

            return storyBoard;
        }
    }
}
