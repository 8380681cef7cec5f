/*
 * Copies a TestSet into page fields and back, with set_id mapped to position and name to
 * testSetName. testList is assigned by reference in both directions, so the page and the TestSet
 * share one list and an edit through either shows in both.
 */
using System.Collections.Generic;
using WAVESCommonLib.src.dto.db;

namespace WAVESCommonLib.src.dto.page
{
    public class TestSetPageDto
    {
        public int s_set_id { get; set; } = 0;
        public int position { get; set; } = 0;
        public string testSetName { get; set; } = "";
        public List<Test> testList { get; set; } = new List<Test>();

        public void setTestSetPageDto(TestSet testSet)
        {

            this.s_set_id = testSet.s_set_id;
            this.position = testSet.set_id;
            this.testSetName = testSet.name;
            this.testList = testSet.testList;

        }

        public TestSet getTestSetInfo()
        { 
            TestSet testSet = new TestSet();

            testSet.s_set_id = this.s_set_id;
            testSet.set_id = this.position;
            testSet.name = this.testSetName;
            testSet.testList = this.testList;
            

            return testSet;
        
        }

    }
}
