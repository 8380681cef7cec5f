/*
 * Supplies a fixed set of fifteen shape-copy questions as in-memory data. Each entry pairs a
 * corner value with an image file name and the list of integer pairs counted as the answer.
 * getHonbanData is the only producer, and it builds a new list on every call, so callers get their
 * own copies and can change them without affecting later calls. Entry order matters: position i
 * holds q_e_shape_copy_{i+1}.png, so inserting or reordering entries changes which image each
 * position holds.
 */
using System.Collections.Generic;

namespace opinion.Lib.dto {
    /// <summary>
    /// Plain in-memory class with no serialization attributes, unlike the DTOs beside it.
    /// </summary>
    public class QuestionE {
        /// <summary>
        /// Takes 3 in the first three entries, 4 in the next three and 5 in the last nine. Within
        /// the data, pair numbers go up to 15, 23 and 35 for those groups respectively.
        /// </summary>
        public int corner { get; set; } = 0;
        /// <summary>
        /// Holds a file name only, with no folder; each entry's name carries its 1-based position
        /// in the list.
        /// </summary>
        public string imgQuestionName { get; set; } = "";
        /// <summary>
        /// Each array holds exactly two ints, and every pair in this file lists the smaller number
        /// first, so code matching answers against it must use that order or compare both ways. The
        /// list starts empty, so a QuestionE made with new has no answers rather than null.
        /// </summary>
        public List<int[]> currectAnswer { get; set; } = new List<int[]>();
        
        /// <summary>
        /// Returns a new list of 15 entries on each call. Nothing is cached, so repeated calls
        /// allocate the whole set again, and no input can change its contents. Pair counts per
        /// entry run from 6 in the third entry to 24 in the seventh and tenth.
        /// </summary>
        public static List<QuestionE> getHonbanData () {
            List<QuestionE> contents = new List<QuestionE>();
            
            // Entry 1 has 9 pairs. For example, {0, 4} and {4, 8} share 4, and many pairs chain
            // through a shared number like this.
            contents.Add(new QuestionE() {
                corner = 3, 
                imgQuestionName = "q_e_shape_copy_1.png", 
                currectAnswer = new List<int[]>() {
                    new int[] {0, 4},
                    new int[] {4, 8},
                    new int[] {8, 12},
                    new int[] {12, 13},
                    new int[] {13, 14}, 
                    new int[] {14, 15}, 
                    new int[] {0, 5}, 
                    new int[] {5, 10}, 
                    new int[] {10, 15}, 
            }});

            // Entry 2 has 8 pairs and the same corner value as entry 1, but it shares only {13,
            // 14} and {14, 15} with it.
            contents.Add(new QuestionE() {
                corner = 3, 
                imgQuestionName = "q_e_shape_copy_2.png", 
                currectAnswer = new List<int[]>() {
                    new int[] {5,9},
                    new int[] {9, 13},
                    new int[] {7, 11},
                    new int[] {11, 15},
                    new int[] {5, 6},
                    new int[] {6, 7}, 
                    new int[] {13, 14}, 
                    new int[] {14, 15}, 
            }});

            // This entry has the fewest pairs of any entry: 6.
            contents.Add(new QuestionE() {
                corner = 3, 
                imgQuestionName = "q_e_shape_copy_3.png", 
                currectAnswer = new List<int[]>() {
                    new int[] {4, 8},
                    new int[] {8, 12},
                    new int[] {2, 6},
                    new int[] {6, 10}, 
                    new int[] {2, 4}, 
                    new int[] {10, 12}, 
            }});

            // First entry with corner 4; its pairs stay within 5 to 23.
            contents.Add(new QuestionE() {
                corner = 4, 
                imgQuestionName = "q_e_shape_copy_4.png", 
                currectAnswer = new List<int[]>() {
                    new int[] {5, 6},
                    new int[] {6, 7}, 
                    new int[] {7, 13},
                    new int[] {13, 18},
                    new int[] {18, 23}, 
                    new int[] {5, 11}, 
                    new int[] {11, 17}, 
                    new int[] {17, 23}
            }});

            contents.Add(new QuestionE() {
                corner = 4, 
                imgQuestionName = "q_e_shape_copy_5.png", 
                currectAnswer = new List<int[]>() {
                    new int[] {2, 3},
                    new int[] {3, 4}, 
                    new int[] {4, 9},
                    new int[] {9, 14},
                    new int[] {2, 6}, 
                    new int[] {14, 18}, 
                    new int[] {6, 12}, 
                    new int[] {12, 18}
            }});

            // Has 8 pairs, like entries 4 and 5; every corner 4 entry has exactly 8.
            contents.Add(new QuestionE() {
                corner = 4, 
                imgQuestionName = "q_e_shape_copy_6.png",
                currectAnswer = new List<int[]>() {
                    new int[] {10, 15},
                    new int[] {15, 20},
                    new int[] {20, 21}, 
                    new int[] {21, 22}, 
                    new int[] {10, 16},
                    new int[] {16, 22},
                    new int[] {8, 12},
                    new int[] {12, 16}
            }});

            // Has 24 pairs, tied with entry 10 for the largest list. The blank line only splits
            // the list visually, and the two groups become one flat list once built.
            contents.Add(new QuestionE() {
                corner = 5, 
                imgQuestionName = "q_e_shape_copy_7.png", 
                currectAnswer = new List<int[]>() {
                    new int[] {7, 8}, 
                    new int[] {8, 9}, 
                    new int[] {9, 10},
                    new int[] {10, 11},                     
                    new int[] {13, 14}, 
                    new int[] {14, 15}, 
                    new int[] {15, 16},
                    new int[] {20, 21}, 
                    new int[] {21, 22}, 
                    new int[] {22, 23},
                    new int[] {25, 26}, 
                    new int[] {26, 27}, 
                    new int[] {27, 28}, 
                    new int[] {28, 29},
                    
                    new int[] {7, 13}, 
                    new int[] {13, 19},
                    new int[] {19, 25},
                    new int[] {14, 20}, 
                    new int[] {20, 26}, 
                    new int[] {10, 16}, 
                    new int[] {16, 22}, 
                    new int[] {11, 17}, 
                    new int[] {17, 23}, 
                    new int[] {23, 29}, 
            }});

            // Has 14 pairs. The number 7 appears in three of them, {7, 8}, {7, 18} and {7, 14}, so
            // a number may appear in more than two pairs.
            contents.Add(new QuestionE() {
                corner = 5, 
                imgQuestionName = "q_e_shape_copy_8.png", 
                currectAnswer = new List<int[]>() {
                    new int[] {7, 8}, 
                    new int[] {8, 9}, 
                    new int[] {9, 10}, 
                    new int[] {10, 11}, 
                    new int[] {18, 19},
                    new int[] {19, 20},
                    new int[] {20, 21}, 
                    new int[] {21, 22}, 
                    new int[] {22, 23},
                    new int[] {7, 18},
                    new int[] {7, 14},
                    new int[] {14, 21}, 
                    new int[] {11, 17}, 
                    new int[] {17, 23}
            }});

            contents.Add(new QuestionE() {
                corner = 5, 
                imgQuestionName = "q_e_shape_copy_9.png",
                currectAnswer = new List<int[]>() {
                    new int[] {9, 14}, 
                    new int[] {14, 19},
                    new int[] {9, 16},
                    new int[] {16, 23}, 
                    new int[] {19, 20}, 
                    new int[] {20, 21}, 
                    new int[] {21, 22}, 
                    new int[] {22, 23},
                    new int[] {15, 20},
                    new int[] {20, 25},
                    new int[] {25, 26}, 
                    new int[] {26, 27},
                    new int[] {27, 28},
                    new int[] {15, 16},
                    new int[] {16, 22},
                    new int[] {22, 28}
            }});
            
            // Only corner 5 entry that uses 0. Its 24 pairs are split by blank lines into four
            // visual groups of 4, 4, 12 and 4.
            contents.Add(new QuestionE() {
                corner = 5, 
                imgQuestionName = "q_e_shape_copy_10.png", 
                currectAnswer = new List<int[]>() {
                    new int[] {0, 1}, 
                    new int[] {1, 2}, 
                    new int[] {2, 3},
                    new int[] {7, 8},
                    
                    new int[] {19, 20}, 
                    new int[] {24, 25}, 
                    new int[] {25, 26}, 
                    new int[] {26, 27},

                    new int[] {0, 6},
                    new int[] {6, 12},
                    new int[] {12, 18}, 
                    new int[] {18, 24}, 
                    new int[] {7, 13}, 
                    new int[] {13, 19}, 
                    new int[] {8, 14}, 
                    new int[] {14, 20}, 
                    new int[] {3, 9}, 
                    new int[] {9, 15}, 
                    new int[] {15, 21}, 
                    new int[] {21, 27}, 

                    new int[] {0, 7},
                    new int[] {3, 8},
                    new int[] {19, 24}, 
                    new int[] {20, 27}, 
            }});

            // Has 11 pairs, three of which end at 22.
            contents.Add(new QuestionE() {
                corner = 5, 
                imgQuestionName = "q_e_shape_copy_11.png", 
                currectAnswer = new List<int[]>() {
                    new int[] {6, 7},
                    new int[] {7, 8},
                    new int[] {6, 13},
                    new int[] {13, 20},
                    new int[] {20, 21},
                    new int[] {21, 22}, 
                    new int[] {8, 15},
                    new int[] {15, 22},
                    new int[] {4, 10},
                    new int[] {10, 16},
                    new int[] {16, 22}
            }});

            // Has 14 pairs, and 22 appears in four of them.
            contents.Add(new QuestionE() {
                corner = 5, 
                imgQuestionName = "q_e_shape_copy_12.png", 
                currectAnswer = new List<int[]>() {
                    new int[] {3, 8}, 
                    new int[] {8, 13},
                    new int[] {3, 10},
                    new int[] {10, 17},
                    new int[] {13, 20},
                    new int[] {20, 27}, 
                    new int[] {17, 22},
                    new int[] {22, 27},  
                    new int[] {11, 15},
                    new int[] {15, 22},
                    new int[] {22, 29},
                    new int[] {11, 17},
                    new int[] {17, 23}, 
                    new int[] {23, 29}
            }});

            // Holds the file's largest number, 35, in {28, 35}.
            contents.Add(new QuestionE() {
                corner = 5, 
                imgQuestionName = "q_e_shape_copy_13.png", 
                currectAnswer = new List<int[]>() {
                    new int[] {14, 19},
                    new int[] {19, 24}, 
                    new int[] {14, 21}, 
                    new int[] {21, 28}, 
                    new int[] {28, 35}, 
                    new int[] {9, 15},
                    new int[] {15, 21},
                    new int[] {21, 27},
                    new int[] {27, 33}, 
                    new int[] {19, 20},
                    new int[] {20, 21}, 
                    new int[] {21, 22}, 
                    new int[] {22, 23}
            }});

            // Has 20 pairs; the extra leading space on most lines below is layout only.
            contents.Add(new QuestionE() {
                corner = 5, 
                imgQuestionName = "q_e_shape_copy_14.png", 
                currectAnswer = new List<int[]>() {
                    new int[] {1, 6},
                     new int[] {6, 13},
                     new int[] {13, 19}, 
                     new int[] {19, 20}, 
                     new int[] {20, 26}, 
                     new int[] {26, 27}, 
                     new int[] {1, 8},
                     new int[] {8, 9}, 
                     new int[] {9, 15}, 
                     new int[] {15, 16}, 
                     new int[] {16, 22}, 
                     new int[] {22, 27}, 
                     new int[] {4, 9},
                     new int[] {9, 14},
                     new int[] {14, 19},
                     new int[] {19, 24}, 
                     new int[] {3, 4}, 
                     new int[] {4, 10},
                     new int[] {18, 24}, 
                     new int[] {24, 25} 
            }});

            // Last entry, with 15 pairs.
            contents.Add(new QuestionE() {
                corner = 5, 
                imgQuestionName = "q_e_shape_copy_15.png",
                currectAnswer = new List<int[]>() {
                    new int[] {19, 26},
                    new int[] {26, 33},
                    new int[] {14, 21},
                    new int[] {21, 28},
                    new int[] {14, 19},
                    new int[] {28, 34},
                    new int[] {33, 34},
                    new int[] {10, 15},
                    new int[] {15, 20},
                    new int[] {17, 22}, 
                    new int[] {22, 27},
                    new int[] {10, 11},
                    new int[] {11, 17},
                    new int[] {20, 26},
                    new int[] {26, 27}
            }});

            // The caller owns this list; nothing here keeps a reference to it.
            return contents;
        }
    }
}
