/*
 * Groups a list of TestSet and a list of AssessmentBiko as public fields, both starting empty
 * rather than null.
 */
using System.Collections.Generic;

namespace WAVESCommonLib.src.dto.db
{
    public class AssessmentAppendJsonDto
    {

        public List<TestSet> testSet = new List<TestSet>();
        public List<AssessmentBiko> biko = new List<AssessmentBiko>();
    }
}
