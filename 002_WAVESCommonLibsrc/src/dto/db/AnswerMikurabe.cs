/*
 * Pairs an int result with left and right image URI lists and a WPF Storyboard for each side.
 * Unlike the answer types beside it, it has no Serializable attribute.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Animation;

namespace WAVESCommonLib.src.dto.db
{
    public class AnswerMikurabe
    {
        public int tureOrFalse { get; set; } = 0;
        public List<Uri> leftImagePathList = new List<Uri>();
        public List<Uri> rightImagePathList = new List<Uri>();
        public Storyboard leftStoryboard = new Storyboard();
        public Storyboard rightStoryboard = new Storyboard();
    }
}
