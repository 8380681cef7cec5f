/*
 * Keeps four private string sets, a before set and an after set each for target points and
 * allowance points, all starting empty.
 */
using System.Collections.Generic;

namespace WAVESCommonLib.src.dto.page
{
    public class TrainingNuritsubushiDto
    {
        HashSet<string> targetPointBeforeSet = new HashSet<string>();
        HashSet<string> targetPointAfterSet = new HashSet<string>();
        HashSet<string> allowancePointBeforeSet = new HashSet<string>();
        HashSet<string> allowancePointAfterSet = new HashSet<string>();
    }
}
