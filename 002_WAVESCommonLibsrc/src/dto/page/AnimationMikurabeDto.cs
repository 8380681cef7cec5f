/*
 * Gives the base class's horizontal slide a looping form: the Image's left margin swings from
 * startLeft to endtLeft and back again without end.
 */
namespace WAVESCommonLib.src.dto.page
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;

    public class AnimationMikurabeDto : AnimationBDto
    {
        public AnimationMikurabeDto(Image img, double start, double to, double durationSecond)
                    : base(img, start, to, durationSecond)
        {
        }

        // メソッドを隠蔽する時に使えるキーワードは、「new」を記述する
        public new Storyboard createAnimation()
        {
            // createAnimation hides the base method rather than overriding it, so a call through
            // an AnimationBDto reference runs the one-shot base version instead.
            double top = image.Margin.Top;
            double right = image.Margin.Right;
            double bottom = image.Margin.Bottom;
            double left = image.Margin.Left;

            Storyboard storyBoard = new Storyboard();

            ThicknessAnimation translateAnimation = new ThicknessAnimation();
            translateAnimation.Duration = new Duration(TimeSpan.FromSeconds(duration));
            translateAnimation.From = new Thickness(startLeft, top, right, bottom);
            translateAnimation.To = new Thickness(endtLeft, top, right, bottom);
            // With AutoReverse and Forever together, one cycle takes twice the duration: for
            // duration 1, that is 1 s out and 1 s back. The storyboard runs until the caller stops
            // it.
            translateAnimation.AutoReverse = true;
            translateAnimation.RepeatBehavior = RepeatBehavior.Forever;

            storyBoard.Children.Add(translateAnimation);
            Storyboard.SetTarget(translateAnimation, image);
            Storyboard.SetTargetProperty(translateAnimation, new PropertyPath(Image.MarginProperty));

            return storyBoard;
        }
    }
}
