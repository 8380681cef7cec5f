/*
 * Adds no members; carries the base and CDBase count fields.
 */
using System.Runtime.Serialization;

namespace opinion.Lib.dto.opinion
{
    [DataContract]
    public class OpinionOutputTableValuesD1 : OpinionOutputTableValuesCDBase
    {
    }
}
