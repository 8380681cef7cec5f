/*
 * Stores an integer x and y coordinate together with a position number, all three set through the
 * constructor.
 */
namespace WAVESCommonLib.src.dto.page
{
    public class LineConnectPointDto
    {
        public int x { get; set; } = 0;
        public int y { get; set; } = 0;
        public int position { get; set; } = 0;

        public LineConnectPointDto(int x, int y, int position)
        {
            this.x = x;
            this.y = y;
            this.position = position;
        }
    }
}
