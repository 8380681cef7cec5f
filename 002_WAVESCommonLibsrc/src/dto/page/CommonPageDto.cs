/*
 * Empty page data class with only a parameterless constructor.
 */
namespace WAVESCommonLib.src.dto.page
{
    using WAVESCommonLib.src.common.util;

    public class CommonPageDto
    {
        public CommonPageDto()
        { }
    }
}
