/*
 * Adds no members, so it serializes only the four inherited base fields.
 */
using System.Runtime.Serialization;

namespace opinion.Lib.dto.opinion
{

    [DataContract]
    public class OpinionOutputTableValuesA : OpinionOutputTableValuesBase
    {
    }
}
