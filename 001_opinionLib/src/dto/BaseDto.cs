/*
 * Empty [Serializable] base type, which AssessmentResultJson derives from.
 */
using System;

namespace opinion.Lib.dto
{
    [Serializable]
    public class BaseDto
    {
    }
}
