/*
 * Holds the data for single questions of several exercise kinds, each inheriting CommonDBDto. Most
 * constructors take a file-name prefix and derive every image name from it by appending fixed
 * suffixes, so the image files must follow that naming. QuestionB2 also turns caller offsets into
 * absolute X positions from fixed range starts. QuestionE has no constructor and is filled
 * property by property.
 */
using System.Collections.Generic;
using WAVESCommonLib.src.dto.db;

namespace WAVESCommonLib.src.dto.db
{
    //B1ARASH?
    public class QuestionB1 : CommonDBDto
    {
        /// <summary>
        /// Holds the answer value exactly as passed to the constructor, which stores it without any
        /// check.
        /// </summary>
        public int currectAnswer { get; set; } = 0;
        public string imgQuestionName { get; set; } = "";
        public double timelimit { get; set; } = 0;

        /// <summary>
        /// The prefix gets ".png" appended: a prefix of "q" gives imgQuestionName "q.png".
        /// </summary>
        public QuestionB1(int currect, string filePref,double limit)
        {
            currectAnswer = currect;
            imgQuestionName = filePref + ".png";
            timelimit = limit;
        }
    }
    //B2BELOW?
    public class QuestionB2 : CommonDBDto
    {
        /// <summary>
        /// The left range runs from 161 to 900 and the right range from 1021 to 1761, so the two do
        /// not overlap.
        /// </summary>
        public const double LEFT_FROM = 161;
        public const double LEFT_TO = 900;
        public const double RIGHT_FROM = 1021;
        public const double RIGHT_TO = 1761;

        public int currectAnswer { get; set; } = 0;
        public string imgQuestionName { get; set; } = "";
        public double timelimit { get; set; } = 0;
        public string imgLeftName { get; set; } = "";
        public double startLeftX { get; set; } = 0;
        public int startLeftDirection { get; set; } = 0;
        public string imgRightName { get; set; } = "";
        public double startRightX { get; set; } = 0;
        public int startRightDirection { get; set; } = 0;

        /// <summary>
        /// leftX and rightX are int offsets, not absolute positions, and they become doubles when
        /// added to the range starts.
        /// </summary>
        public QuestionB2(int currect, string filePref, double limit,string leftName,int leftX,int leftDirection, string rightName, int rightX, int rightDirection)
        {
            currectAnswer = currect;
            imgQuestionName = filePref + ".png";
            timelimit = limit;
            imgLeftName = leftName;
            // A leftX of 100 gives a startLeftX of 161 + 100 = 261, and a rightX of 100 likewise
            // gives a startRightX of 1121.
            startLeftX = LEFT_FROM +leftX;
            startLeftDirection = leftDirection;
            imgRightName = rightName;
            startRightX = RIGHT_FROM+rightX;
            startRightDirection = rightDirection;
        }
    }
    /// <summary>
    /// Has four choice buttons, each with a normal image and an "_on" image. A prefix of "q" gives
    /// q_1.png and q_1_on.png through q_4.png and q_4_on.png.
    /// </summary>
    public class QuestionC : CommonDBDto
    {
        public int currectAnswer { get; set; } = 0;
        public string imgQuestionName { get; set; } = "";
        public string btnSelect1ImageName { get; set; } = "";
        public string btnSelect1OnImageName { get; set; } = "";
        public string btnSelect2ImageName { get; set; } = "";
        public string btnSelect2OnImageName { get; set; } = "";
        public string btnSelect3ImageName { get; set; } = "";
        public string btnSelect3OnImageName { get; set; } = "";
        public string btnSelect4ImageName { get; set; } = "";
        public string btnSelect4OnImageName { get; set; } = "";

        public QuestionC(int currect, string filePref)
        {
            currectAnswer = currect;
            imgQuestionName = filePref + ".png";
            btnSelect1ImageName = filePref + "_1.png";
            btnSelect1OnImageName = filePref + "_1_on.png";
            btnSelect2ImageName = filePref + "_2.png";
            btnSelect2OnImageName = filePref + "_2_on.png";
            btnSelect3ImageName = filePref + "_3.png";
            btnSelect3OnImageName = filePref + "_3_on.png";
            btnSelect4ImageName = filePref + "_4.png";
            btnSelect4OnImageName = filePref + "_4_on.png";
        }
    }
    public class QuestionD1 : CommonDBDto
    {
        public int currectAnswer { get; set; } = 0;
        public string imgQuestionName { get; set; } = "";
        public string imgQuestion { get; set; } = "";
        public string btnSelect1ImageName { get; set; } = "";
        public string btnSelect1OnImageName { get; set; } = "";
        public string btnSelect2ImageName { get; set; } = "";
        public string btnSelect2OnImageName { get; set; } = "";
        public string btnSelect3ImageName { get; set; } = "";
        public string btnSelect3OnImageName { get; set; } = "";
        public string btnSelect4ImageName { get; set; } = "";
        public string btnSelect4OnImageName { get; set; } = "";

        /// <summary>
        /// Unlike QuestionC, the question image takes the suffix "_blue.png". imgQuestion is left
        /// at its empty default.
        /// </summary>
        public QuestionD1(int currect, string filePref)
        {
            currectAnswer = currect;
            imgQuestionName = filePref + "_blue.png";

            btnSelect1ImageName = filePref + "_1.png";
            btnSelect1OnImageName = filePref + "_1_on.png";
            btnSelect2ImageName = filePref + "_2.png";
            btnSelect2OnImageName = filePref + "_2_on.png";
            btnSelect3ImageName = filePref + "_3.png";
            btnSelect3OnImageName = filePref + "_3_on.png";
            btnSelect4ImageName = filePref + "_4.png";
            btnSelect4OnImageName = filePref + "_4_on.png";
        }
    }
    public class QuestionD2 : CommonDBDto
    {
        /// <summary>
        /// Fixes the number of choice buttons the constructor builds, so both image lists end up
        /// with exactly this many entries.
        /// </summary>
        public const int CHOICES_COUNT = 20;
        /// <summary>
        /// Holds several right answers. The constructor stores the caller's array itself, so later
        /// changes to that array show through here.
        /// </summary>
        public int[] currectAnswers { get; set; } = { };
        public string imgQuestionName { get; set; } = "";

        public List<string> btnSelectImageNameList { get; set; } = new List<string>();
        public List<string> btnSelectOnImageNameList { get; set; } = new List<string>();

        public QuestionD2(int[]currectArray, string filePref)
        {
            currectAnswers = currectArray;
            imgQuestionName = filePref + ".png";

            for (int i = 0; i < CHOICES_COUNT; i++)
            {
                // Choice names use a hyphen and start at 1. A prefix of "q" gives q-1.png to
                // q-20.png and q-1_on.png to q-20_on.png, so index i in either list is choice i +
                // 1.
                btnSelectImageNameList.Add(filePref + "-" + (i + 1) + ".png");
                btnSelectOnImageNameList.Add(filePref + "-" + (i + 1) + "_on.png");
            }
        }
    }
    /// <summary>
    /// Has no constructor, so corner, imgQuestionName and currectAnswer keep their defaults until
    /// set. currectAnswer starts as an empty list of int arrays.
    /// </summary>
    public class QuestionE : CommonDBDto
    {
        public int corner { get; set; } = 0;
        public string imgQuestionName { get; set; } = "";
        public List<int[]> currectAnswer { get; set; } = new List<int[]>();

    }
    //F1ARASH?
    public class QuestionF : CommonDBDto
    {
        public int currectAnswer { get; set; } = 0;
        public string imgQuestionName { get; set; } = "";
        public string btnSelect1ImageName { get; set; } = "";
        public string btnSelect1OnImageName { get; set; } = "";
        public string btnSelect2ImageName { get; set; } = "";
        public string btnSelect2OnImageName { get; set; } = "";
        public string btnSelect3ImageName { get; set; } = "";
        public string btnSelect3OnImageName { get; set; } = "";
        public string btnSelect4ImageName { get; set; } = "";
        public string btnSelect4OnImageName { get; set; } = "";

        /// <summary>
        /// Builds the same names as QuestionC: the prefix plus ".png" for the question, and _1 to
        /// _4, with and without _on, for the buttons.
        /// </summary>
        public QuestionF(int currect, string filePref)
        {
            currectAnswer = currect;
            imgQuestionName = filePref + ".png";
            
                btnSelect1ImageName = filePref + "_1.png";
                btnSelect1OnImageName = filePref + "_1_on.png";
                btnSelect2ImageName = filePref + "_2.png";
                btnSelect2OnImageName = filePref + "_2_on.png";
                btnSelect3ImageName = filePref + "_3.png";
                btnSelect3OnImageName = filePref + "_3_on.png";
                btnSelect4ImageName = filePref + "_4.png";
                btnSelect4OnImageName = filePref + "_4_on.png";

        }
    }
}
